/*
 * Closes ValueWithCount over int?, so a counted group can carry a null value.
 */
using Brivitro.DataSources.Base.DataProfiling.Model.Base;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class NullableIntValueWithCount : ValueWithCount<int?>
    {
        public NullableIntValueWithCount()
        {
        }
    }
}
