/*
 * Statistics with nullable int minimum and maximum plus nullable float average, standard deviation
 * and variance.
 */
using Brivitro.DataSources.Base.DataProfiling.Model.Base;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class StringFieldLenghtGeneralStatistics : FieldGeneralStatisticsBase<int?>
    {
        public StringFieldLenghtGeneralStatistics()
        {
        }
    }
}
