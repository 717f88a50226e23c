/*
 * Maps object status between the enum, single-letter codes that parse back to it, and longer
 * labels that are only produced.
 */
namespace Brivitro.Shared.Enums
{
    public class ObjectStatusEnum
    {
        /// <summary>
        /// Explicit values pin each member's number, so reordering the members does not change
        /// them.
        /// </summary>
        public enum ObjectStatus
        {
            NotSet = 0,
            Actual = 1,
            Deleted = 2
        }

        /// <summary>
        /// Only the exact upper-case "A" and "D" are recognised; null, lower-case or any other text
        /// gives NotSet.
        /// </summary>
        public static ObjectStatus GetStatusFromString(string status)
        {
            if (status == "A")
                return ObjectStatus.Actual;

            if (status == "D")
                return ObjectStatus.Deleted;

            return ObjectStatus.NotSet;
        }

        /// <summary>
        /// Inverse of GetStatusFromString: NotSet or null gives an empty string, which parses back
        /// to NotSet.
        /// </summary>
        public static string StatusToShortString(ObjectStatus? status)
        {
            if (status == ObjectStatus.Actual)
                return "A";

            if (status == ObjectStatus.Deleted)
                return "D";

            return string.Empty;
        }

        /// <summary>
        /// These labels have no parser, so GetStatusFromString("Active") returns NotSet.
        /// </summary>
        public static string StatusToLongString(ObjectStatus? status)
        {
            if (status == ObjectStatus.Actual)
                return "Active";

            if (status == ObjectStatus.Deleted)
                return "Disabled";

            return string.Empty;
        }
    }
}
