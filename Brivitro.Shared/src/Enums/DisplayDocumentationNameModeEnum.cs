/*
 * Maps the documentation-name display mode between its enum, an upper-case stored code and a
 * readable display string. The display strings are built from the stored constants by
 * StringToDisplayString, so ObjectToType accepts either form, while TypeToString and
 * TypeToDisplayString turn a mode back into each form. Null or unrecognised input falls back to
 * ExternalEntitiesOnly in both directions.
 */
using System;

namespace Brivitro.Shared.Enums
{
    public static class DisplayDocumentationNameModeEnum
    {
        public enum DisplayDocumentationNameMode
        {
            ExternalEntitiesOnly,
            AllEntities,
            NoEntities
        }

        public const string ExternalEntitiesOnlyModeString = "EXTERNAL_ENTITIES_ONLY";
        public static string ExternalEntitiesOnlyModeDisplayString => StringToDisplayString(ExternalEntitiesOnlyModeString);
        public const string AllEntitiesModeString = "ALL_ENTITIES";
        public static string AllEntitiesModeDisplayString => StringToDisplayString(AllEntitiesModeString);
        public const string NoEntitiesModeString = "NO_ENTITIES";
        public static string NoEntitiesModeDisplayString => StringToDisplayString(NoEntitiesModeString);

        /// <summary>
        /// A non-string or null argument becomes null through the "as" cast, matches nothing and
        /// falls through to the default; matching is exact and case-sensitive, so "ALL_ENTITIES"
        /// and "All entities" match but "all entities" does not.
        /// </summary>
        public static DisplayDocumentationNameMode ObjectToType(object typeObject)
        {
            var typeString = typeObject as string;
            if (ExternalEntitiesOnlyModeString.Equals(typeString) || ExternalEntitiesOnlyModeDisplayString.Equals(typeString))
                return DisplayDocumentationNameMode.ExternalEntitiesOnly;
            else if (AllEntitiesModeString.Equals(typeString) || AllEntitiesModeDisplayString.Equals(typeString))
                return DisplayDocumentationNameMode.AllEntities;
            else if (NoEntitiesModeString.Equals(typeString) || NoEntitiesModeDisplayString.Equals(typeString))
                return DisplayDocumentationNameMode.NoEntities;
            // Fallback for unmatched input, the same mode that TypeToString uses as its default.
            return DisplayDocumentationNameMode.ExternalEntitiesOnly;
        }

        /// <summary>
        /// A null mode or a value outside the three named members skips the switch and returns the
        /// ExternalEntitiesOnly code.
        /// </summary>
        public static string TypeToString(DisplayDocumentationNameMode? mode)
        {
            if (mode.HasValue)
            {
                switch (mode)
                {
                    case DisplayDocumentationNameMode.ExternalEntitiesOnly:
                        return ExternalEntitiesOnlyModeString;
                    case DisplayDocumentationNameMode.AllEntities:
                        return AllEntitiesModeString;
                    case DisplayDocumentationNameMode.NoEntities:
                        return NoEntitiesModeString;
                }
            }
            return ExternalEntitiesOnlyModeString;
        }
        public static string TypeToDisplayString(DisplayDocumentationNameMode? style)
        {
            var styleString = TypeToString(style);
            // Underscores become spaces here, so this gives "All entities", which ObjectToType
            // recognises, as with StringToDisplayString.
            return StringToDisplayString(styleString);
        }
        /// <summary>
        /// Keeps the first character as it is, lower-cases the rest and turns underscores into
        /// spaces, e.g. "NO_ENTITIES" gives "N" + "o entities" = "No entities"; the argument must
        /// be non-null and non-empty, since style[0] is read first.
        /// </summary>
        public static string StringToDisplayString(string style)
        {
            return $"{style[0]}{style.Substring(1).ToLower().Replace('_', ' ')}";
        }
    }
}
