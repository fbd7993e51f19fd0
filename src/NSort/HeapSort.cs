namespace NSort
{
	using System.Collections;

	/// <summary>
	/// HeapSorter : Heap Sort using max top construction, therefore the sorting result is ascending order
	/// </summary>
	public class HeapSort : SwapSorter
	{
		/// <summary>
		/// Initialize a new instance of HeapSort with default Comparer and Swapper
		/// </summary>
		public HeapSort()
		{
		}

		/// <summary>
		/// Initialize a new instance of HeapSort
		/// </summary>
		/// <param name="comparer">User-defined Comparer</param>
		/// <param name="swapper">User-defined Swapper.</param>
		public HeapSort(IComparer comparer, ISwap swapper) : base(comparer, swapper)
		{
		}
       
		/// <summary>
		/// HeapSorter sorts the elements of a list from the least to greatest.
		/// </summary>
		/// <param name="list">The IList to be sorted.</param>
		public override void Sort(IList list)
		{
			// DownHeap uses 1-based positions mapped to list[k-1]. The root is 1, and the children
			// of k are 2k and 2k+1.
			int k, n;

			n = list.Count;

			// Build heap (rearrange list)
			for(k = n/2; k > 0; k--)
				DownHeap(list, k, n);

			// An empty list returns here, because the pop loop would otherwise swap index -1.
			if(n == 0)
				return;

			// Pop from heap repreatedly
			do{
				// Moves the current maximum to the end of the unsorted range, then restores the
				// heap on the remaining n-1 items.
				Swapper.Swap(list, 0, n-1);
				n = n-1;
				DownHeap(list, 1, n);
			}while(n > 1);
		}

		/// <summary>
		/// Perform a downheap operator on the list.
		/// </summary>
		private void DownHeap(IList list, int k, int n)
		{
			int i;
			bool Promoted = true;

			// Only positions up to n/2 have children. For n = 7, those are nodes 1 to 3.
			while ((k <= n/2) && Promoted)
			{ 
				// swap the larger child upwards
				i = 2 * k;
				if(i < n)
					if(Comparer.Compare(list[i-1], list[i]) < 0)
						i += 1;

				if(Comparer.Compare(list[k-1],list[i-1]) >= 0)
					// data fine. no more swapping
					Promoted = false;
				else 
				{
					Swapper.Swap(list, k-1, i-1);
					k = i;
				}
			}
		}
	}
}
