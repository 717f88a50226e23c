/*
 * Closes ValueWithCount over a nullable DayOfWeek, so a counted group may have no day.
 */
using Brivitro.DataSources.Base.DataProfiling.Model.Base;
using System;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class DayOfWeekValueWithCount : ValueWithCount<DayOfWeek?>
    {
        public DayOfWeekValueWithCount()
        {
        }
    }
}
