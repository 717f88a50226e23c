/*
 * Adds nullable float average, standard deviation and variance to the minimum/maximum pair, for
 * any T.
 */
namespace Brivitro.DataSources.Base.DataProfiling.Model.Base
{
    public class FieldGeneralStatisticsBase<T> : FieldMinimimMaxmimumStatisticsBase<T>
    {
        public float? Average { get; set; }
        public float? StandardDeviation { get; set; }
        public float? Variance { get; set; }
    }
}
