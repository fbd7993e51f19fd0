/*
 * Top-down merge sort that merges each pair of sorted halves into a scratch array and copies the
 * range back through Swapper.Set. One scratch array the size of the list serves every level, since
 * each merge uses only the slots of its own range.
 */
using System.Collections;

namespace NSort
{
    public class DoubleStorageMergeSort : SwapSorter
    {
        public DoubleStorageMergeSort() { }
        public DoubleStorageMergeSort(IComparer comparer, ISwap swapper) : base(comparer, swapper) { }

        public override void Sort(IList list)
        {
            // A plain object[] buffer, so elements that only a custom comparer orders can be stored.
            object[] scratch = new object[list.Count];
            // An empty list gives the range 0..-1, which the recursion skips.
            Sort(list, 0, list.Count - 1, scratch);
        }

        private void Sort(IList list, int fromPos, int toPos, object[] scratch)
        {
            int mid = 0;
            if (fromPos < toPos)
            {
                // For the range 0..4, the halves are 0..2 and 3..4.
                mid = (fromPos + toPos) / 2;
                Sort(list, fromPos, mid, scratch);
                Sort(list, mid + 1, toPos, scratch);
                for (int head = fromPos, tail = mid + 1,
                         i = fromPos; i <= toPos; ++i)
                {
                    // Takes from the left half only when it is strictly smaller, so on equal keys
                    // the right element goes first and equal items can change order.
                    if (head > mid)
                        scratch[i] = list[tail++];
                    else if (tail > toPos)
                        scratch[i] = list[head++];
                    else if (Comparer.Compare(list[head], list[tail]) < 0)
                        scratch[i] = list[head++];
                    else scratch[i] = list[tail++];
                }
                for (int i = fromPos; i <= toPos; ++i)
                    Swapper.Set(list, i, scratch[i]);
            }
        }
    }
}
