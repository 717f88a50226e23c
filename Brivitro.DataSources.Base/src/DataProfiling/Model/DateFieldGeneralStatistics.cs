/*
 * Minimum and maximum of type DateTime?, so either bound can be null.
 */
using Brivitro.DataSources.Base.DataProfiling.Model.Base;
using System;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class DateFieldGeneralStatistics : FieldMinimimMaxmimumStatisticsBase<DateTime?>
    {
        public DateFieldGeneralStatistics()
        {
        }
    }
}
