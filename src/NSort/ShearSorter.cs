namespace NSort
{
	using System.Collections;
	/// <summary>
	/// Shear sorter : 2d shear sort
	/// </summary>
	public class ShearSorter : SwapSorter
	{
		private int cols;
		private int log;
		private int rows;
		/// <summary>
		/// Initialize a new instance of ShearSorter with default Comparer and Swapper
		/// </summary>
		public ShearSorter()
		{
		}

		/// <summary>
		/// Initialize a new instance of ShearSorter
		/// </summary>
		/// <param name="comparer">User-defined Comparer</param>
		/// <param name="swapper">User-defined Swapper</param>
		public ShearSorter(IComparer comparer, ISwap swapper) : base(comparer, swapper)
		{
		}
		
		/// <summary>
		/// This shearsort sorter sorts the elements of a list from the least to greatest.
		/// </summary>
		/// <param name="list">The IList to be sorted.</param>
		public override void Sort(IList list)
		{
			// rows is the largest divisor of Count that is not above its square root. 12 gives 3
			// rows of 4, and a prime count gives a single row.
			int i = 1, j = 1, k = 1;
			for(; k*k <= list.Count; k++)
				if(list.Count % k == 0)
					j = k;

			rows = j;
			cols = list.Count / j;

			log = 0;
			// log is the bit length of rows, and that many row-and-column rounds run. For example,
			// rows = 3 gives log = 2.
			for(; i <= rows; i*=2, log++);
						
			int[] reverse = new int[rows];
			for(k = 0; k < rows; k++)
				reverse[k] = k * cols;

			for(int times=0; times < log; times++)
			{
				// Even rows sort ascending and odd rows descending, forming a snake order.
				// (cols+1)/2 odd/even rounds are enough to sort a row.
				for(k=0; k < (cols + 1)/2; k++)// rows sort
				{
					// phases are: 1/2 odd, 2/2 even
					// always sort in the order: 0x(Up), 2<x(Down), 4<x(Up), 6<x(Down), ...

					for(j=0; j < rows; j++)	// 1
						SortPart1(list, j*cols, (j+1)*cols, 1, (j%2) != 0 ? false : true);

					for(j=0; j < rows; j++)	// 2
						SortPart2(list, j*cols, (j+1)*cols, 1, (j%2) != 0 ? false : true);
				}

				// Columns sort ascending with stride cols. rows*cols+j is one past the last
				// element of column j.
				for(k=0; k < rows/2; k++)// columns sort
				{
					// phases are: 1/2 odd, 2/2 even

					for(j=0; j < cols; j++)	// 1
						SortPart1(list, j, rows*cols+j, cols, true);

					for(j=0; j < cols; j++)	// 2
						SortPart2(list, j, rows*cols+j, cols, true);
				}
			}

			// rows final sort
			for(k=0; k < (cols + 1)/2; k++)
			{
				// phases are: 1/2 odd, 2/2 even

				for(j=0; j < rows; j++)	// 1
					SortPart1(list, j*cols, (j+1)*cols, 1, true);

				for(j=0; j < rows; j++)	// 2
					SortPart2(list, j*cols, (j+1)*cols, 1, true);
			}

			for(j=0; j<rows; j++)
				reverse[j] = -1;
		}
		/// <summary>
		/// SortPart1 compares pairs starting at Lo and SortPart2 pairs starting at Lo+Nx. Nx is the
		/// stride: 1 within a row, cols within a column. When Up is true the smaller item is kept
		/// first.
		/// </summary>
		internal void SortPart1(IList list, int Lo, int Hi, int Nx, bool Up)
		{
			for(int A = Lo; A + Nx < Hi; A += 2 * Nx)
				if( ((Up) && Comparer.Compare(list[A], list[A + Nx]) > 0) ||
					((!Up) && Comparer.Compare(list[A], list[A + Nx]) < 0) )
					Swapper.Swap(list, A, A + Nx);
		}
		internal void SortPart2(IList list, int Lo, int Hi, int Nx, bool Up)
		{
			for(int A = Lo + Nx; A + Nx < Hi; A += 2 * Nx)
				if( ((Up) && Comparer.Compare(list[A], list[A + Nx]) > 0) ||
					((!Up) && Comparer.Compare(list[A], list[A + Nx]) < 0) )
					Swapper.Swap(list, A, A + Nx);
		}

	}
}
