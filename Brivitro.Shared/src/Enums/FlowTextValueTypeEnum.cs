/*
 * Translates a flow text value kind between the enum and three string forms: an uppercase stored
 * code, a singular display label and a plural diagram heading. Only the stored code has a reverse
 * mapping, StringToType. Each method returns null for null or unrecognised input instead of
 * throwing.
 */
namespace Brivitro.Shared.Enums
{
    public class FlowTextValueTypeEnum
    {
        public static string TypeToString(FlowTextValueType? flowTextValueType)
        {
            if (flowTextValueType == null)
                return null;
            // The cast unwraps the nullable after the null check. The default branch catches
            // integers cast to the enum that match no member.
            switch ((FlowTextValueType)flowTextValueType)
            {
                case FlowTextValueType.Constant:
                    return "CONSTANT";
                case FlowTextValueType.NotFound:
                    return "NOT_FOUND";
                case FlowTextValueType.Function:
                    return "FUNCTION";
                default:
                    return null;
            }
        }
        public static string TypeToStringForDisplay(FlowTextValueType? flowTextValueType)
        {
            if (flowTextValueType == null)
                return null;
            switch ((FlowTextValueType)flowTextValueType)
            {
                case FlowTextValueType.Constant:
                    return "Constant";
                case FlowTextValueType.NotFound:
                    return "Not found";
                case FlowTextValueType.Function:
                    return "Function";
                default:
                    return null;
            }
        }
        /// <summary>
        /// Plural group headings, e.g. NotFound becomes "Not found objects", as opposed to the
        /// singular labels above.
        /// </summary>
        public static string TypeToStringForDiagram(FlowTextValueType? flowTextValueType)
        {
            if (flowTextValueType == null)
                return null;
            switch ((FlowTextValueType)flowTextValueType)
            {
                case FlowTextValueType.Constant:
                    return "Constants";
                case FlowTextValueType.NotFound:
                    return "Not found objects";
                case FlowTextValueType.Function:
                    return "Functions";
                default:
                    return null;
            }
        }
        public static FlowTextValueType? StringToType(string flowTextValueType)
        {
            // No null check is needed here: a null string matches no case and falls to default, as
            // does lowercase "constant".
            switch (flowTextValueType)
            {
                case "CONSTANT":
                    return FlowTextValueType.Constant;
                case "NOT_FOUND":
                    return FlowTextValueType.NotFound;
                case "FUNCTION":
                    return FlowTextValueType.Function;
                default:
                    return null;
            }
        }
        /// <summary>
        /// The values start at 1, so the default value 0 is not a member, and every conversion
        /// above returns null for it.
        /// </summary>
        public enum FlowTextValueType
        {
            Constant = 1,
            NotFound = 2,
            Function = 3
        }
    }
}
