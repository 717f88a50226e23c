/*
 * Converts a two-valued flow direction between the enum and the codes "IN" and "OUT", and flips it
 * to the opposite direction. Both conversions pass null through and return null for anything they
 * do not recognise.
 */
namespace Brivitro.Shared.Enums
{
    public class FlowDirectionEnum
    {
        public static string TypeToString(Direction? flowDirection)
        {
            if (flowDirection == null)
                return null;
            switch (flowDirection)
            {
                case Direction.IN:
                    return "IN";
                case Direction.OUT:
                    return "OUT";
                default:
                    return null;
            }
        }

        public static Direction? StringToType(string flowDirection)
        {
            // Null and empty strings both return null before the switch.
            if (string.IsNullOrEmpty(flowDirection))
                return null;
            // The match is case-sensitive, so "in" also yields null.
            switch (flowDirection)
            {
                case "IN":
                    return Direction.IN;
                case "OUT":
                    return Direction.OUT;
                default:
                    return null;
            }
        }
        public static Direction GetOppositeDirection(Direction flowDirection)
        {
            // Any value other than IN, including an undefined cast such as 0, gives IN.
            return flowDirection switch
            {
                Direction.IN => Direction.OUT,
                _ => Direction.IN,
            };
        }
        /// <summary>
        /// The values start at 1, so default(Direction) is 0, which matches neither member.
        /// </summary>
        public enum Direction
        {
            IN = 1,
            OUT = 2
        }

    }
}
