namespace NSort
{
	using System.Collections;
	/// <summary>
	/// Shell sorter : Decrease increment sort + early exit strategy
	/// </summary>
	public class ShellSort : SwapSorter
	{
		/// <summary>
		/// Initialize a new instance of ShellSort with default Comparer and Swapper
		/// </summary>
		public ShellSort()
		{
		}

		/// <summary>
		/// Initialize a new instance of ShellSort
		/// </summary>
		/// <param name="comparer">User-defined Comparer</param>
		/// <param name="swapper">User-defined Swapper.</param>
		public ShellSort(IComparer comparer, ISwap swapper) : base(comparer, swapper)
		{
		}

		/// <summary>
		/// This shell sorter sorts the elements of a list from the least to greatest.
		/// </summary>
		/// <param name="list">The IList to be sorted.</param>
		public override void Sort(IList list)
		{
			// increment sequence: h = 3*h +1
			int k, h;
			bool finished = true;// sentinel
			// h becomes the largest value in 1, 4, 13, 40, ... for which 3h+1 still fits in Count,
			// then shrinks by /3. Count 50 gives 40, 13, 4, 1.
			for(h=1; h*3+1 <= list.Count; h = 3 * h +1);

			for(; h > 0; h /= 3)
			{
				k = h - 1;
				for(; k < list.Count; k++)
				{
					object value = list[k];
					int i = k;
					for(finished = true; ((i >= h) && finished); )
						if(Comparer.Compare(list[i - h], value) > 0)
						{
							Swapper.Set(list, i, i - h);
							i -= h;
						}
						else
							finished = false;

					Swapper.Set(list, i, value);
				}	
			}
		}
	}

}
