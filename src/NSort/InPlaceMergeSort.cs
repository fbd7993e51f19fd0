/*
 * Merge sort that merges two sorted halves without a buffer: when the head of the right half is
 * smaller than the current left element, the block between them is shifted one place right through
 * Swapper.Set and that element is inserted in front. This can cost many moves per merge but uses
 * no extra storage.
 */
using System.Collections;

namespace NSort
{
    public class InPlaceMergeSort : SwapSorter
    {
        public InPlaceMergeSort() { }
        public InPlaceMergeSort(IComparer comparer, ISwap swapper) : base(comparer, swapper) { }

        public override void Sort(IList list)
        {
            Sort(list, 0, list.Count - 1);
        }

        private void Sort(IList list, int fromPos, int toPos)
        {
            if (fromPos < toPos)
            {
                int mid = (fromPos + toPos) / 2;
                Sort(list, fromPos, mid);
                Sort(list, mid + 1, toPos);
                // fromPos is reused as the cursor; head marks the end of the left half and tail
                // the head of the right half, and both move right by one after each insertion.
                // With left [3,5] and right [4], 3 stays, 4 is inserted before 5, tail passes
                // toPos and the loop ends.
                for (int head = mid, tail = mid + 1; fromPos <= head &&
                    tail <= toPos; )
                {
                    // Using <= keeps the left element first on ties, so equal items keep their
                    // order.
                    if (Comparer.Compare(list[fromPos], list[tail]) <= 0)
                    {
                        ++fromPos;
                    }
                    else
                    {
                        object temp = list[tail];
                        for (int i = tail - 1; i >= fromPos; --i)
                        {
                            Swapper.Set(list, i + 1, list[i]);
                        }
                        Swapper.Set(list, fromPos, temp);
                        ++fromPos; ++head; ++tail;
                    }
                }
            }
        }
    }
}
