/*
 * Converts a link style between its enum value, an upper-case constant string and a display string
 * with only the first letter capitalised. ObjectToType accepts either string form; unrecognised,
 * null or non-string input falls back to Straight, and so does a null enum.
 */
using ValbeRio.Enums;
using System;

namespace ValbeRio.Enums {
	public class LinkStyleEnum {
		public const string StraightLinkStyleString = "STRAIGHT";
		public const string OrthogonalLinkStyleString = "ORTHOGONAL";

		public static string StraightLinkStyleDisplayString { get { return StringToDisplayString(StraightLinkStyleString); } }
		public static string OrthogonalLinkStyleDisplayString { get { return StringToDisplayString(OrthogonalLinkStyleString); } }



		public enum LinkStyle { Straight, Orthogonal }

		public static LinkStyle ObjectToType(object typeObject) {
			string objectAsString = typeObject as string;
			if (StraightLinkStyleString.Equals(objectAsString)||
				StraightLinkStyleDisplayString.Equals(objectAsString))
				return LinkStyle.Straight;
			if (OrthogonalLinkStyleString.Equals(objectAsString)||
				OrthogonalLinkStyleDisplayString.Equals(objectAsString))
				return LinkStyle.Orthogonal;
			return LinkStyle.Straight;
		}

		public static string TypeToString(LinkStyle? style) {
			if(style.HasValue)
				switch (style.Value
					) {
					case LinkStyle.Straight:
						// These literals equal the constants, so TypeToString output parses back
						// through ObjectToType.
						return "STRAIGHT";
					case LinkStyle.Orthogonal:
						return "ORTHOGONAL";
				}
			return "STRAIGHT";
		}
		public static string TypeToDisplayString(LinkStyle? style) {
			string resultString = TypeToString(style);
			return resultString[0].ToString() + resultString.Substring(1).ToLower();
		}

		public static string StringToDisplayString(string style) {
			// Unlike the documentation-name mode, underscores are not replaced: "ORTHOGONAL"
			// becomes "Orthogonal". An empty string throws at index 0.
			return style[0].ToString() + style.Substring(1).ToLower();
		}
	}
}
