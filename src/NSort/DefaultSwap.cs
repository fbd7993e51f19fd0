using System.Collections;

namespace NSort
{
    /// <summary>
    /// Moves elements by plain assignment through the list's indexer.
    /// </summary>
    public class DefaultSwap : ISwap
    {
        public void Swap(IList array, int left, int right)
        {
            object swap = array[left];
            array[left] = array[right];
            array[right] = swap;
        }

        /// <summary>
        /// Copies the element at right into left.
        /// </summary>
        public void Set(IList array, int left, int right)
        {
            array[left] = array[right];
        }

        public void Set(IList array, int left, object obj)
        {
            array[left] = obj;
        }
    }
}
