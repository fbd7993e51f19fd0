/*
 * Gives subclasses one generic comparison whose direction and tie handling are fixed by the
 * ComparerType passed at construction; the readonly field keeps that choice for the life of the
 * instance.
 */
using System;

// use the Generic type comparer, not the interface type comparer,
// however, you have to handle null pointer issue
namespace GalroTec.Comparers
{
    public class GeneralComparer
    {
        protected readonly ComparerType _comparerType;
        public ComparerType ComparerType { get { return _comparerType; } }

        #region Constructor
        public GeneralComparer(ComparerType comparerType)
        {
            _comparerType = comparerType;
        }
        #endregion

        #region Template method
        /// <summary>
        /// Reduces CompareTo to -1, 0 or 1, and the E variants never return 0, so ties give -1. For
        /// x=3, y=5: Asc -1, Dsc 1, AscE -1, DscE 1. For x=y: Asc and Dsc give 0, AscE and DscE
        /// give -1. x must be non-null.
        /// </summary>
        protected int CompareT<T>(T x, T y) where T : IComparable<T>
        {
            int cmpVal = 0;

            switch (_comparerType)
            {
                case ComparerType.Asc:
                    if (x.CompareTo(y) < 0) { cmpVal = -1; }
                    if (x.CompareTo(y) > 0) { cmpVal = 1; }
                    break;
                case ComparerType.Dsc:
                    if (x.CompareTo(y) > 0) { cmpVal = -1; }
                    if (x.CompareTo(y) < 0) { cmpVal = 1; }
                    break;
                case ComparerType.AscE:
                    cmpVal = 1;
                    if (x.CompareTo(y) <= 0) { cmpVal = -1; }
                    break;
                case ComparerType.DscE:
                    cmpVal = 1;
                    if (x.CompareTo(y) >= 0) { cmpVal = -1; }
                    break;
                default:
                    throw new ArgumentOutOfRangeException("ComparerType");
            }

            return cmpVal;
        }
        #endregion
    }
}
