namespace NSort
{
    using System;
	using System.Collections;

    /// <summary>
    /// A comparer that uses the IComparable objects the list contains for sorting.
    /// </summary>
    public class ComparableComparer : IComparer
    {
        #region Compare (Interface IComparer Implementation)

        /// <summary>
        /// Implementation of the IComparer interface.
        /// </summary>
        /// <param name="x">first comparer.</param>
        /// <param name="y">second comparer.</param>
        /// <returns>0 if x and y are equal, greater than 0 if x is greater than y, 
        /// and less than 0 if x is less than y.</returns>
        int IComparer.Compare(object x, object y)
        {
            // x must implement IComparable or the cast throws. A null x passes the cast but fails
            // at CompareTo. y is passed untyped, so x's CompareTo must accept its type.
            return Compare((IComparable)x, y);
        }

        #endregion

        #region Compare

        /// <summary>
        /// Performs a comparison of two objects of the same type and returns an indication whether 
        /// one object is greater than, less than, or equal to the other. Comparison is
        /// done using the IComparable.CompareTo() function.
        /// </summary>
        /// <param name="x">first comparer.</param>
        /// <param name="y">second comparer.</param>
        /// <returns>0 if x and y are equal, greater than 0 if x is greater than y, 
        /// and less than 0 if x is less than y.</returns>
        public int Compare(IComparable x, object y)
        {
            return x.CompareTo(y);
        }

        #endregion
    }

}
