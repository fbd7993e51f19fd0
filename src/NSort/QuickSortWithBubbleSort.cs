/*
 * Quicksort that takes the middle element as pivot and hands ranges of up to 17 elements to a
 * bubble sort. All element moves go through Swapper.Swap or Swapper.Set, and all comparisons go
 * through Comparer.
 */
using System.Collections;

namespace NSort
{
    public class QuickSortWithBubbleSort : SwapSorter
    {
        public QuickSortWithBubbleSort() { }
        public QuickSortWithBubbleSort(IComparer comparer, ISwap swapper)
            : base(comparer, swapper)
        {
        }

        public override void Sort(IList list)
        {
            QuickSort(list, 0, list.Count - 1);
        }

        /// <summary>
        /// Each pass bubbles the largest item of low..outer up to outer, then shrinks the range by
        /// one; an empty or single-item range runs no passes.
        /// </summary>
        private void BubbleSort(IList list, int low, int high)
        {
            for (int outer = high; outer > low; --outer)
            {
                for (int inner = low; inner < outer; ++inner)
                {
                    if (Comparer.Compare(list[inner], list[inner + 1]) > 0)
                    {
                        Swapper.Swap(list, inner, inner + 1);
                    }
                }
            }
        }

        private void QuickSort(IList list, int fromPos, int toPos)
        {
            int first = fromPos, last = toPos;
            // The condition last - first <= 16 covers ranges of up to 17 elements, and also the
            // empty ranges the recursion produces.
            if (last - first <= 16)
            {
                BubbleSort(list, first, last);
            }
            else
            {
                object pivot = list[(first + last) / 2];
                // Parks the pivot at the end of the range while the scan partitions the rest.
                Swapper.Swap(list, (first + last) / 2, last);
                // first skips items not greater than the pivot and last skips items not less than
                // it, and a mismatched pair is swapped. The guards stop both at the same index, so
                // first equals last when the loop ends.
                while(first < last)
                {
                    while (Comparer.Compare(list[first], pivot) <= 0 && first < last)
                    {
                        ++first;
                    }
                    while (Comparer.Compare(pivot, list[last]) <= 0 && first < last)
                    {
                        --last;
                    }
                    if (first < last)
                    {
                        Swapper.Swap(list, first, last);
                    }
                }
                // The item at the meeting index goes to the end and the pivot goes into that
                // index; the two recursive calls then sort the ranges on either side of it.
                Swapper.Set(list, toPos, list[last]);
                Swapper.Set(list, last, pivot);
                QuickSort(list, fromPos, first - 1);
                QuickSort(list, last + 1, toPos);
            }
        }
    }
}
