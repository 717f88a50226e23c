/*
 * Translates object status between the enum, a one-letter code and display text.
 * GetStatusFromString reads the code, and the two ToString methods write it back or produce a
 * label; unrecognized input maps to NotSet or an empty string.
 */
namespace ValbeRio.Enums
{
    public class ObjectStatusEnum
    {
        public enum ObjectStatus
        {
            NotSet = 0,
            Actual = 1,
            Deleted = 2
        }
        /// <summary>
        /// Matching is exact and case-sensitive, so "a", " A" or null all yield NotSet.
        /// </summary>
        public static ObjectStatus GetStatusFromString(string status)
        {
            if (status == "A")
                return ObjectStatus.Actual;
            else if (status == "D")
                return ObjectStatus.Deleted;
            else
                return ObjectStatus.NotSet;
        }

        /// <summary>
        /// NotSet and null give an empty string, which GetStatusFromString maps back to NotSet, so
        /// all three statuses survive a round trip.
        /// </summary>
        public static string StatusToShortString(ObjectStatusEnum.ObjectStatus? status)
        {
            if (status == ObjectStatus.Actual)
                return "A";
            else if (status == ObjectStatus.Deleted)
                return "D";
            else
                return string.Empty;
        }

        /// <summary>
        /// Deleted is shown as "Disabled".
        /// </summary>
        public static string StatusToLongString(ObjectStatusEnum.ObjectStatus? status)
        {
            if (status == ObjectStatus.Actual)
                return "Active";
            else if (status == ObjectStatus.Deleted)
                return "Disabled";
            else
                return string.Empty;
        }
    }
}
