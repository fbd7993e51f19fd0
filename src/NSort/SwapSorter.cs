/*
 * Abstract base for the sorters that holds the comparer ordering the items and the swapper through
 * which subclasses write to the list. The parameterless constructor uses ComparableComparer and
 * DefaultSwap, while the other constructor and both setters reject null with
 * ArgumentNullException, so subclasses can use both without checks.
 */
using System;
using System.Collections;

namespace NSort
{
    public abstract class SwapSorter : ISorter
    {
        private IComparer comparer;
        private ISwap swapper;

        public SwapSorter()
        {
            comparer = new ComparableComparer();
            swapper = new DefaultSwap();
        }

        public SwapSorter(IComparer comparer, ISwap swapper)
        {
            if (comparer == null)
                throw new ArgumentNullException("comparer");
            if (swapper == null)
                throw new ArgumentNullException("swapper");

            this.comparer = comparer;
            this.swapper = swapper;
        }

        public IComparer Comparer
        {
            get { return comparer; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("comparer");
                comparer = value;
            }
        }

        public ISwap Swapper
        {
            get { return swapper; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("swapper");
                swapper = value;
            }
        }

        public abstract void Sort(IList list);
    }
}
