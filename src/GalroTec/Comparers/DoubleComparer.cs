/*
 * Exposes GeneralComparer as an IComparer<double>, sending each comparison to CompareT with the
 * ComparerType given at construction.
 */
using System.Collections.Generic;

namespace GalroTec.Comparers
{
	public class DoubleComparer : GeneralComparer, IComparer<double>
	{
		public DoubleComparer(ComparerType comparerType)
			: base(comparerType)
		{
		}
		#region IComparer<double> Members

		public int Compare(double x, double y)
		{
			return this.CompareT(x, y);
		}

		#endregion
	}
}
