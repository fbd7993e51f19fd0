namespace NSort
{
	using System.Collections;
	/// <summary>
	/// Insert Sorter : Sequential Insertion Sort + early exit strategy
	/// </summary>
	public class InsertionSort : SwapSorter
	{
		/// <summary>
		/// Initialize a new instance of InsertSorter with default Comparer and Swapper
		/// </summary>
		public InsertionSort()
		{
		}

		/// <summary>
		/// Initialize a new instance of InsertSorter
		/// </summary>
		/// <param name="comparer">User-defined Comparer</param>
		/// <param name="swapper">User-defined Swapper</param>
		public InsertionSort(IComparer comparer, ISwap swapper) : base(comparer, swapper)
		{
		}

		/// <summary>
		/// This insertion sorter sorts the elements of a list from the least to greatest.
		/// This is comparable with binary tree insertion whish insert nodes sequentially.
		/// </summary>
		/// <param name="list">The IList to be sorted.</param>
		public override void Sort(IList list)
		{
			for(int i = 1; i < list.Count; i++)
			{
				int j = i;
				// The value is held aside while larger items shift one slot right, then it is
				// written once into the gap. The strict > keeps equal items in their original
				// order.
				object value = list[i];
				while((j > 0) && (Comparer.Compare(list[j-1], value) > 0))
				{
					Swapper.Set(list, j, list[j-1]);
					j--;
				}
				Swapper.Set(list, j, value);
			}
		}

	}
}
