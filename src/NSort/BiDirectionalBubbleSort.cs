namespace NSort
{
	using System.Collections;
	/// <summary>
	/// Bubble sorter : Bi-Directional bubble sort
	/// </summary>
	public class BiDirectionalBubbleSort : SwapSorter
	{
		/// <summary>
		/// Initialize a new instance of BubbleSort with default Comparer and Swapper
		/// </summary>
		public BiDirectionalBubbleSort()
		{
		}

		/// <summary>
		/// Initialize a new instance of BubbleSort
		/// </summary>
		/// <param name="comparer">User-defined Comparer</param>
		/// <param name="swapper">User-defined Swapper.</param>
		public BiDirectionalBubbleSort(IComparer comparer, ISwap swapper) : base(comparer, swapper)
		{
		}

		/// <summary>
		/// This bubble sorter sorts the elements of a list from the least to greatest.
		/// </summary>
		/// <param name="list">The IList to be sorted.</param>
		public override void Sort(IList list)
		{
			int i, n;
			int lb = -1;
			n = list.Count;

			// lb and n close in on the unsorted range from both ends. A forward pass puts the
			// largest value at n, and a backward pass puts the smallest at lb. The loop stops
			// after a forward pass with no swaps.
			for(bool swapped = true; (lb<n) && swapped; )
			{
				swapped = false;
				lb++;
				n--;
				// this downward loop
				for(i = lb; i < n; i++)
					if(Comparer.Compare(list[i], list[i+1]) > 0)
					{
						Swapper.Swap(list, i, i+1);
						swapped = true;
					}
				// previous swap loop didn't swap
				if(!swapped)
					break;
				// this upward loop
				for(i = n-1; i >= lb; i--)
					if(Comparer.Compare(list[i], list[i+1]) > 0)
					{
						Swapper.Swap(list, i, i+1);
						swapped = true;
					}
			}
		}
	}
}
