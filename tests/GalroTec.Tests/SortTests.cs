/*
 * Runs every SwapSorter in Sorters through the same cases: random lists full of repeats at sizes
 * from 0 to 100, a reversed list, a caller's comparer that reverses order with a swap that counts
 * calls, and a comparer over objects that aren't IComparable with a swap that repeats each move on
 * a second list. MemberData feeds each sorter to the theories as a case of its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NSort;
using Xunit;

namespace GalroTec.Tests
{
    public class SortTests
    {
        public static IEnumerable<object[]> Sorters()
        {
            return new SwapSorter[]
            {
                new BiDirectionalBubbleSort(), new DoubleStorageMergeSort(), new HeapSort(), new InPlaceMergeSort(),
                new InsertionSort(), new OddEvenTransportSorter(), new QuickSorter(), new QuickSortWithBubbleSort(),
                new ShearSorter(), new ShellSort(),
            }.Select(s => new object[] { s });
        }

        [Theory]
        [MemberData(nameof(Sorters))]
        public void SortsListsWithRepeatsAscending(SwapSorter sorter)
        {
            Random random = new Random(7);
            foreach (int size in new[] { 0, 1, 2, 5, 6, 9, 15, 16, 17, 18, 40, 100 })
            {
                // Values drawn from 0 to size/2 force repeats; size 9, for example, gives values 0
                // to 4 for nine slots, and seed 7 makes each run use the same lists.
                List<int> expected = Enumerable.Range(0, size).Select(i => random.Next(size / 2 + 1)).ToList();
                // The ArrayList copies the values before expected is sorted, so it keeps the
                // unsorted order.
                ArrayList list = new ArrayList(expected);
                expected.Sort();
                sorter.Sort(list);
                Assert.Equal(expected, list.Cast<int>());
            }
            ArrayList descending = new ArrayList(new[] { 9, 8, 7, 6, 5, 4, 3, 2, 1 });
            sorter.Sort(descending);
            Assert.Equal(Enumerable.Range(1, 9), descending.Cast<int>());
        }

        private class ReverseComparer : IComparer
        {
            /// <summary>
            /// Compares y to x, so sorting with it gives descending order.
            /// </summary>
            public int Compare(object x, object y) { return ((IComparable)y).CompareTo(x); }
        }

        private class CountingSwap : ISwap
        {
            public int Calls;
            public void Swap(IList array, int left, int right) { Calls++; object o = array[left]; array[left] = array[right]; array[right] = o; }
            public void Set(IList array, int left, int right) { Calls++; array[left] = array[right]; }
            public void Set(IList array, int left, object obj) { Calls++; array[left] = obj; }
        }

        [Fact]
        public void SorterUsesCallersComparerAndSwap()
        {
            CountingSwap swap = new CountingSwap();
            ArrayList list = new ArrayList(new[] { 3, 1, 4, 1, 5, 9, 2, 6 });
            // The result must be descending, and the non-zero count shows that moves went through
            // the given swap.
            new ShellSort(new ReverseComparer(), swap).Sort(list);
            Assert.Equal(new[] { 9, 6, 5, 4, 3, 2, 1, 1 }, list.Cast<int>());
            Assert.True(swap.Calls > 0);
            // A null comparer must be refused when the sorter is built, not later when it sorts.
            Assert.Throws<ArgumentNullException>(() => new HeapSort(null, swap));
        }

        private class Box
        {
            public int Value;
        }

        private class BoxComparer : IComparer
        {
            public int Compare(object x, object y) { return ((Box)x).Value.CompareTo(((Box)y).Value); }
        }

        private class MirrorSwap : ISwap
        {
            public ArrayList Mirror;
            public void Swap(IList array, int left, int right) { new DefaultSwap().Swap(array, left, right); new DefaultSwap().Swap(Mirror, left, right); }
            public void Set(IList array, int left, int right) { array[left] = array[right]; Mirror[left] = Mirror[right]; }
            public void Set(IList array, int left, object obj) { array[left] = obj; Mirror[left] = obj; }
        }

        [Theory]
        [MemberData(nameof(Sorters))]
        public void SortsItemsOnlyTheCallersComparerOrdersAndMovesThemThroughItsSwap(SwapSorter sorter)
        {
            // i*7 mod 40 permutes 0 to 39 because 7 and 40 share no factor, so i=6 gives 2, for
            // example; Box has no CompareTo, so only BoxComparer can order the items.
            ArrayList list = new ArrayList(Enumerable.Range(0, 40).Select(i => new Box { Value = i * 7 % 40 }).ToArray());
            // Mirror starts as a copy holding the same Box references, so both lists end in the
            // same order only if every move passes through the swap.
            MirrorSwap swap = new MirrorSwap { Mirror = new ArrayList(list) };
            sorter.Comparer = new BoxComparer();
            sorter.Swapper = swap;
            sorter.Sort(list);
            Assert.Equal(Enumerable.Range(0, 40), list.Cast<Box>().Select(b => b.Value));
            // Box keeps the default Equals, so this compares references, and the same objects must
            // sit at the same places.
            Assert.Equal(list.Cast<Box>(), swap.Mirror.Cast<Box>());
        }
    }
}
