/*
 * Converts a documentation-name mode between its enum value, an upper-case constant string and a
 * readable display string. Each display string is derived from its constant, so the two forms stay
 * in step. ObjectToType accepts either string form and reverses TypeToString and
 * TypeToDisplayString. Unrecognised, null or non-string input falls back to the
 * external-entities-only mode, and so does a null enum.
 */
using ValbeRio.Enums;
using System;

namespace ValbeRio.Enums {
	public class DisplayDocumentationNameModeEnum {
		public const string ExternalEntitiesOnlyModeString = "EXTERNAL_ENTITIES_ONLY";
        public const string AllEntitiesModeString = "ALL_ENTITIES";
		public const string NoEntitiesModeString = "NO_ENTITIES";

		/// <summary>
		/// Each display string is rebuilt from its constant on every read; for example,
		/// ExternalEntitiesOnlyModeString gives "External entities only".
		/// </summary>
		public static string ExternalEntitiesOnlyModeDisplayString { get { return StringToDisplayString(ExternalEntitiesOnlyModeString); } }
        public static string AllEntitiesModeDisplayString { get { return StringToDisplayString(AllEntitiesModeString); } }
		public static string NoEntitiesModeDisplayString { get { return StringToDisplayString(NoEntitiesModeString); } }




		public enum DisplayDocumentationNameMode { ExternalEntitiesOnly, AllEntities, NoEntities }

		public static DisplayDocumentationNameMode ObjectToType(object typeObject) {
			// A non-string object becomes null here, and Equals(null) is false, so it reaches the
			// default; matching is case-sensitive.
			string objectAsString = typeObject as string;
			if (ExternalEntitiesOnlyModeString.Equals(objectAsString) ||
				ExternalEntitiesOnlyModeDisplayString.Equals(objectAsString))
				return DisplayDocumentationNameMode.ExternalEntitiesOnly;
            if (AllEntitiesModeString.Equals(objectAsString) ||
                AllEntitiesModeDisplayString.Equals(objectAsString))
                return DisplayDocumentationNameMode.AllEntities;
			if (NoEntitiesModeString.Equals(objectAsString) ||
				NoEntitiesModeDisplayString.Equals(objectAsString))
				return DisplayDocumentationNameMode.NoEntities;
			return DisplayDocumentationNameMode.ExternalEntitiesOnly;
		}

		public static string TypeToString(DisplayDocumentationNameMode? mode) {
			if (mode.HasValue)
				switch (mode.Value) {
					case DisplayDocumentationNameMode.ExternalEntitiesOnly:
						return ExternalEntitiesOnlyModeString;
					case DisplayDocumentationNameMode.AllEntities:
						return AllEntitiesModeString;
					case DisplayDocumentationNameMode.NoEntities:
						return NoEntitiesModeString;
				}
			return ExternalEntitiesOnlyModeString;
		}
		public static string TypeToDisplayString(DisplayDocumentationNameMode? style) {
			string resultString = TypeToString(style);
			return StringToDisplayString(resultString);
		}

		public static string StringToDisplayString(string style) {
			// Keeps the first character, lowercases the rest and turns underscores into spaces, so
			// "ALL_ENTITIES" becomes "A" + "ll entities". An empty string throws because index 0
			// does not exist.
			return style[0].ToString() + (style.Substring(1).ToLower()).Replace('_',' ');
		}
	}
}
