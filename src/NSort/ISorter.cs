/*
 * Contract for algorithms that sort a non-generic IList and return nothing.
 */
using System.Collections;

namespace NSort
{
  public interface ISorter
  {
    void Sort(IList list);
  }
}
