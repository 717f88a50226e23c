namespace Brivitro.Model.Data.Object
{
    /// <summary>
    /// State of an imported object as the repository stores it in its status column ("A" actual, "D" deleted).
    /// </summary>
    public static class SynchronizeStateEnum
    {
        public enum SynchronizeState
        {
            NotSet = 0,
            Actual = 1,
            Deleted = 2
        }

        /// <summary>
        /// Exact, case-sensitive; null or any other text gives NotSet.
        /// </summary>
        public static SynchronizeState DBStringToState(string status)
        {
            if (status == "A")
                return SynchronizeState.Actual;
            if (status == "D")
                return SynchronizeState.Deleted;
            return SynchronizeState.NotSet;
        }
    }
}
