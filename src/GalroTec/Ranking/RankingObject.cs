/*
 * Pairs a value with a double ranking key, and supplies comparers that order such pairs by key,
 * ascending or descending, for sorts such as List.Sort.
 */
using System.Collections.Generic;

namespace GalroTec.Ranking
{
    public class RankingObjectComparerAsc<T> : IComparer<RankingObject<T>>
    {
        /// <summary>
        /// Both arguments must be non-null. A NaN key is neither greater nor less than any key, so
        /// it compares equal to every key.
        /// </summary>
        public int Compare(RankingObject<T> x, RankingObject<T> y)
        {
            int result = 0;
            if (x.Key > y.Key)
            {
                result = 1;
            }
            else if (x.Key < y.Key)
            {
                result = -1;
            }
            return result;
        }
    }

    public class RankingObjectComparerDsc<T> : IComparer<RankingObject<T>>
    {
        /// <summary>
        /// Mirror of the ascending comparer: a smaller key sorts later, so keys 3, 1, 2 come out as
        /// 3, 2, 1.
        /// </summary>
        public int Compare(RankingObject<T> x, RankingObject<T> y)
        {
            int result = 0;
            if (x.Key < y.Key)
            {
                result = 1;
            }
            else if (x.Key > y.Key)
            {
                result = -1;
            }
            return result;
        }
    }

    public class RankingObject<T>
    {
        private double _key;
        private T _value;

        public double Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public T Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public RankingObject(double key, T value)
        {
            _key = key;
            _value = value;
        }
    }
}
