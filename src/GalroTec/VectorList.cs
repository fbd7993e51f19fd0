/*
 * Stores fixed-length vectors column-wise: one list per dimension, with the i-th vector made of
 * the i-th item of every list. Add, Remove and Reverse apply the same change to each list so their
 * lengths and positions stay aligned, while the indexer and IndexOf read across the lists by row.
 */
using System;
using System.Collections.Generic;

namespace GalroTec
{
    [Serializable]
    public class VectorList<T>
    {
        private readonly List<List<T>> _ll;
        private readonly int _vectorDimentioin;

        public int VectorDimentioin
        {
            get { return _vectorDimentioin; }
        }

        public int Count
        {
            // Reads the first list; the constructor guarantees at least one list, and all lists
            // have the same length.
            get { return _ll[0].Count; }
        }

        public T[] this[int index]
        {
            get
            {
                // Builds a new array on each call, so changing it does not change the stored
                // items.
                T[] result = new T[_vectorDimentioin];
                for (int i = 0; i < _vectorDimentioin; i++)
                {
                    result[i] = _ll[i][index];
                }
                return result;
            }
        }

        public VectorList(int vectorDimension)
        {
            GoodValue.Assert(vectorDimension > 0);
            _vectorDimentioin = vectorDimension;
            _ll = new List<List<T>>();
            for (int i = 0; i < vectorDimension; i++)
            {
                _ll.Add(new List<T>());
            }
        }

        public void Add(T[] vector)
        {
            GoodValue.Assert(vector.Length == _vectorDimentioin);
            for (int i = 0; i < _vectorDimentioin; i++)
            {
                _ll[i].Add(vector[i]);
            }
        }

        public void Remove(int index)
        {
            for (int i = 0; i < _vectorDimentioin; i++)
            {
                // Every list has the same length, so an out-of-range index throws on the first
                // list before any list changes.
                _ll[i].RemoveAt(index);
            }
        }

        public bool Contains(T[] vector)
        {
            bool result = IndexOf(vector) >= 0;
            return result;
        }

        public int IndexOf(T[] vector)
        {
            GoodValue.Assert(vector.Length == _vectorDimentioin);
            int result = -1;
            // Scans rows in order and returns the first full match, or -1. For rows [1,2] and
            // [1,3], searching for [1,3] breaks at column 1 on row 0 and matches on row 1,
            // returning 1.
            for (int row = 0; row < Count; row++)
            {
                for (int column = 0; column < vector.Length; column++)
                {
                    T item = _ll[column][row];
                    // Items match by Equals; a null item matches only a null vector element.
                    if (!Equals(item, vector[column]))
                    {
                        break;
                    }
                    // A row matches only when the last column is reached without a break.
                    if (column == vector.Length - 1)
                    {
                        result = row;
                    }
                }
                if (result >= 0)
                {
                    break;
                }
            }
            return result;
        }

        public void Reverse()
        {
            for (int i = 0; i < _vectorDimentioin; i++)
            {
                _ll[i].Reverse();
            }
        }

        public void AddRange(IEnumerable<T[]> collection)
        {
            // Vectors are checked one at a time, so a wrong-length vector stops the loop after the
            // earlier ones have already been added.
            foreach (T[] vector in collection)
            {
                Add(vector);
            }
        }
    }
}
