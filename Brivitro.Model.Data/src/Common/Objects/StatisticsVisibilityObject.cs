/*
 * Flags for which usage statistics are shown. IsAnyVisible is true when at least one flag is set,
 * and false on a new instance.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Common.Objects
{
    public class StatisticsVisibilityObject
    {
        public bool LastUserQuery { get; set; }
        public bool NumberOfUserQueries { get; set; }
        public bool LastUserUpdate { get; set; }
        public bool NumberOfUserUpdates { get; set; }
        public bool LastLoadTime { get; set; }

        public bool IsAnyVisible()
        {
            // Stops at the first true flag.
            return LastUserQuery
                    || NumberOfUserQueries
                    || LastUserUpdate
                    || NumberOfUserUpdates
                    || LastLoadTime;
        }
    }
}
