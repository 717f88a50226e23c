/*
 * Minimum and maximum kept as strings, so their order is the order of the text values.
 */
using Brivitro.DataSources.Base.DataProfiling.Model.Base;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class StringFieldGeneralStatistics : FieldMinimimMaxmimumStatisticsBase<string>
    {
        public StringFieldGeneralStatistics()
        {
        }
    }
}
