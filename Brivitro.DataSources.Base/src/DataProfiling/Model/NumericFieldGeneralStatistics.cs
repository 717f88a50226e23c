/*
 * Statistics in which minimum, maximum, average, standard deviation and variance are all nullable
 * floats.
 */
using Brivitro.DataSources.Base.DataProfiling.Model.Base;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class NumericFieldGeneralStatistics : FieldGeneralStatisticsBase<float?>
    {
        public NumericFieldGeneralStatistics()
        {
        }
    }
}
