namespace NSort
{
	using System.Collections;

	/// <summary>
	/// OddEvenTransportSorter is a O(n^2) sorter. Odd even transport
	/// sorter is also an easily sort for parallel sorter.
	/// </summary>
	public class OddEvenTransportSorter : SwapSorter
	{
		/// <summary>
		/// Initialize a new instance of OddEvenTransportSorter with default Comparer and Swapper
		/// </summary>
		public OddEvenTransportSorter()
		{
		}

		/// <summary>
		/// Initialize a new instance of OddEvenTransportSorter
		/// </summary>
		/// <param name="comparer">User-defined Comparer</param>
		/// <param name="swapper">User-defined Swapper.</param>
		public OddEvenTransportSorter(IComparer comparer, ISwap swapper) : base(comparer, swapper)
		{
		}
        
		/// <summary>
		/// This odd even transport sorter sorts the elements of a list from the least to greatest.
		/// </summary>
		/// <param name="list">The IList to be sorted.</param>
		public override void Sort(IList list)
		{
			// Each round runs one even-pair phase and one odd-pair phase, so (Count+1)/2 rounds
			// give at least Count phases. For example, 5 items get 3 rounds, which is 6 phases.
			for(int times = 0; times < (list.Count + 1) / 2; times ++)
			{
				for(int i = 0; i+1 < list.Count; i+=2)
					if(Comparer.Compare(list[i], list[i+1]) > 0)
						Swapper.Swap(list, i, i+1);
				for(int i = 1; i+1 < list.Count; i+=2)
					if(Comparer.Compare(list[i], list[i+1]) > 0)
						Swapper.Swap(list, i, i+1);
			}
		}
	}

}
