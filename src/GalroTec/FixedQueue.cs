/*
 * Keeps only the most recent items, up to a fixed capacity, in a list ordered oldest first: Add
 * appends and then removes from the front until the count fits. FirstValue and LastValue read the
 * two ends and require a non-empty queue.
 */
using System.Collections.Generic;
using System.Text;

namespace GalroTec
{
    public class FixedQueue<T>
    {
        private readonly int _maxCapacity;
        private readonly List<T> _sampleSet;

        public FixedQueue(int maxCapacity)
        {
            GoodValue.Assert(maxCapacity > 0);
            _sampleSet = new List<T>();
            _maxCapacity = maxCapacity;
        }

        /// <summary>
        /// Returns the internal list itself, so items added through it are not trimmed until the
        /// next call to Add.
        /// </summary>
        public List<T> SampleSet
        {
            get { return _sampleSet; }
        }

        public int MaxCapacity
        {
            get { return _maxCapacity; }
        }

        /// <summary>
        /// True only when the count equals the capacity exactly.
        /// </summary>
        public bool IsFull
        {
            get
            {
                bool result = false;
                if (_sampleSet.Count == _maxCapacity)
                {
                    result = true;
                }
                return result;
            }
        }

        public int Count
        {
            get { return _sampleSet.Count; }
        }

        public T LastValue
        {
            get
            {
                GoodValue.Assert(_sampleSet.Count > 0);
                return _sampleSet[_sampleSet.Count - 1];
            }
        }

        public T FirstValue
        {
            get
            {
                GoodValue.Assert(_sampleSet.Count > 0);
                return _sampleSet[0];
            }
        }

        public void Add(T value)
        {
            _sampleSet.Add(value);
            // With capacity 3 holding a, b, c, adding d gives a, b, c, d, and one pass removes a.
            // A loop rather than a single removal also trims a list that grew past capacity
            // through SampleSet.
            while (_sampleSet.Count > _maxCapacity)
            {
                _sampleSet.RemoveAt(0);
            }
        }

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            result.AppendLine(GetType().ToString());
            result.AppendLine("MaxCapacity:" + _maxCapacity);
            result.AppendLine("IsFull:" + IsFull);
            result.AppendLine("SampleSet:");
            for (int i = 0; i < _sampleSet.Count; i++)
            {
                result.AppendLine(_sampleSet[i].ToString());
            }
            return result.ToString();
        }
    }
}
