/*
 * Closes ValueWithCount over a non-nullable int, whose Value defaults to 0.
 */
using Brivitro.DataSources.Base.DataProfiling.Model.Base;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class IntValueWithCount : ValueWithCount<int>
    {
        public IntValueWithCount()
        {
        }
    }
}
