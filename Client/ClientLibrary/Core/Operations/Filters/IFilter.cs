/*
 * The filter takes any sequence and returns a new List of the same element type.
 */
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations.Filters
{
    public interface IFilter<T>
    {
        List<T> Filter(IEnumerable<T> datas);
    }
}
