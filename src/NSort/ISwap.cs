/*
 * Contract for swapping or assigning items of a non-generic IList by index.
 */
using System.Collections;

namespace NSort
{
  public interface ISwap
  {
    void Swap(IList array, int left, int right);
    void Set(IList array, int left, int right);
    void Set(IList array, int left, object obj);
  }
}
