/*
 * Generic minimum and maximum of type T, the root of the statistics models.
 */
namespace Brivitro.DataSources.Base.DataProfiling.Model.Base
{
    public class FieldMinimimMaxmimumStatisticsBase<T>
    {
        public T Minimum { get; set; }
        public T Maximum { get; set; }
    }
}
