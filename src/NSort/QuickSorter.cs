/*
 * Quicksort that partitions each range around its first element and recurses on the two sides.
 */
using System.Collections;

namespace NSort
{
    public class QuickSorter : SwapSorter
    {
        public QuickSorter() { }
        public QuickSorter(IComparer comparer, ISwap swapper) : base(comparer, swapper){
        }

        public override void Sort(IList array)
        {
            Sort(array, 0, array.Count - 1);
        }

        /// <summary>
        /// Sorts array[lower..upper] inclusive; a range of fewer than two items is left as it is.
        /// </summary>
        public void Sort(IList array, int lower, int upper)
        {
            if (lower < upper)
            {
                int pivot = Pivot(array, lower, upper);
                Sort(array, lower, pivot - 1);
                Sort(array, pivot + 1, upper);
            }
        }

        internal int Pivot(IList array, int lower, int upper)
        {
            // i moves right over items not greater than the pivot and j moves left over greater
            // ones, swapping out-of-place pairs until they cross; j ends on the last item not
            // greater than the pivot, which is swapped with the pivot. For [3,1,4,2], 4 and 2
            // swap, j stops at 2, and swapping positions 0 and 2 gives [2,1,3,4] with 2 returned.
            int i = lower + 1;
            object pivotField = array[lower];
            int j = upper;
            while (i <= j)
            {
                while ((i <= j) && (Comparer.Compare(array[i], pivotField) <= 0))
                {
                    ++i;
                }
                while ((i <= j) && Comparer.Compare(array[j], pivotField) > 0)
                {
                    --j;
                }

                if (i < j)
                {
                    Swapper.Swap(array, i, j);
                    ++i;
                    --j;
                }
            }
            Swapper.Swap(array, lower, j);
            return j;
        }
    }
}
