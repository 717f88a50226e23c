/*
 * Closes ValueWithCount over string, pairing a text value with an int count.
 */
using Brivitro.DataSources.Base.DataProfiling.Model.Base;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class StringValueWithCount : ValueWithCount<string>
    {
        public StringValueWithCount()
        {
        }
    }
}
