/*
 * Ordering modes passed to comparer constructors such as DoubleComparer.
 */
namespace GalroTec.Comparers
{
	public enum ComparerType
	{
		Asc,
		Dsc,
		AscE,
		DscE,
	}
}
