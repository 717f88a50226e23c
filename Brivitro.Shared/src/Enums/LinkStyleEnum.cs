/*
 * Converts between the two link styles, their upper-case codes and title-cased display labels, and
 * parses either form from an untyped object back to a style, with Straight as the default.
 */
namespace Brivitro.Shared.Enums
{
    public class LinkStyleEnum
    {
        public enum LinkStyle
        {
            Straight,
            Orthogonal,
        }

        public const string STRAIGHT_LINK_STYLE_STRING = "STRAIGHT";
        public const string ORTHOGONAL_LINK_STYLE_STRING = "ORTHOGONAL";

        /// <summary>
        /// Derived from the code: "STRAIGHT" becomes "Straight" by keeping the first character and
        /// lower-casing the rest.
        /// </summary>
        public static string StraightLinkStyleDisplayString => StringToDisplayString(STRAIGHT_LINK_STYLE_STRING);

        public static string OrthogonalLinkStyleDisplayString => StringToDisplayString(ORTHOGONAL_LINK_STYLE_STRING);

        /// <summary>
        /// A non-string object gives null here, which matches nothing, so it falls through to
        /// Straight; matching is case-sensitive, so "orthogonal" also becomes Straight.
        /// </summary>
        public static LinkStyle ObjectToType(object typeObject)
        {
            var typeString = typeObject as string;

            if (STRAIGHT_LINK_STYLE_STRING.Equals(typeString) || StraightLinkStyleDisplayString.Equals(typeString)) return LinkStyle.Straight;
            else if (ORTHOGONAL_LINK_STYLE_STRING.Equals(typeString) || OrthogonalLinkStyleDisplayString.Equals(typeString)) return LinkStyle.Orthogonal;

            return LinkStyle.Straight;
        }

        /// <summary>
        /// Null or an unlisted cast value returns the straight code, so the result is never null.
        /// </summary>
        public static string TypeToString(LinkStyle? style)
        {
            if (style != null)
            {
                switch (style)
                {
                    case LinkStyle.Straight:
                        return STRAIGHT_LINK_STYLE_STRING;
                    case LinkStyle.Orthogonal:
                        return ORTHOGONAL_LINK_STYLE_STRING;
                }
            }
            return STRAIGHT_LINK_STYLE_STRING;
        }

        /// <summary>
        /// Safe to index because TypeToString never returns null or an empty string; Orthogonal
        /// gives "Orthogonal".
        /// </summary>
        public static string TypeToDisplayString(LinkStyle? style)
        {
            var str = TypeToString(style);
            return str[0] + str[1..].ToLower();
        }

        /// <summary>
        /// Requires a non-null, non-empty string, since style[0] is read before anything else.
        /// </summary>
        public static string StringToDisplayString(string style)
        {
            return style[0] + style[1..].ToLower();
        }
    }
}
