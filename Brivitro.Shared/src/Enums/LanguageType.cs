/*
 * Converts the two language choices between enum values, upper-case string codes and small integer
 * indexes, with each direction falling back to the user-localized choice or a null string when the
 * input is null or unrecognised.
 */
namespace Brivitro.Shared.Enums
{
    public static class LanguageType
    {
        public enum LanguageTypeEnum
        {
            UserLocalizedLangauage,
            OrganizationBaseLanguage
        }
        /// <summary>
        /// These indexes start at 1, so they differ from the enum's implicit ordinals of 0 and 1.
        /// </summary>
        public const int USER_LOCALIZED_LANGUAGE_INDEX = 1;
        public const int ORGANIZATION_BASE_LANGUAGE_INDEX = 2;

        /// <summary>
        /// A null argument, or a cast value matching neither member, returns null.
        /// </summary>
        public static string TypeToString(LanguageTypeEnum? languageOption)
        {
            if (languageOption != null)
            {
                switch (languageOption)
                {
                    case (LanguageTypeEnum.UserLocalizedLangauage):
                        return "USER_LOCALIZED_LANGUAGE";
                    case (LanguageTypeEnum.OrganizationBaseLanguage):
                        return "ORGANIZATION_BASE_LANGUAGE";
                }
            }
            return null;
        }

        /// <summary>
        /// Exact, case-sensitive match; null or unknown text defaults to UserLocalizedLangauage
        /// instead of failing.
        /// </summary>
        public static LanguageTypeEnum StringToType(string type)
        {
            switch (type)
            {
                case ("USER_LOCALIZED_LANGUAGE"):
                    return LanguageTypeEnum.UserLocalizedLangauage;
                case ("ORGANIZATION_BASE_LANGUAGE"):
                    return LanguageTypeEnum.OrganizationBaseLanguage;
                default:
                    return LanguageTypeEnum.UserLocalizedLangauage;
            }
        }

        /// <summary>
        /// Null, or any index other than 1 or 2 (for example 0), yields UserLocalizedLangauage.
        /// </summary>
        public static LanguageTypeEnum GetTypeByIndex(int? index)
        {
            if (index != null)
            {
                switch (index)
                {
                    case USER_LOCALIZED_LANGUAGE_INDEX:
                        return LanguageTypeEnum.UserLocalizedLangauage;
                    case ORGANIZATION_BASE_LANGUAGE_INDEX:
                        return LanguageTypeEnum.OrganizationBaseLanguage;
                }
            }
            return LanguageTypeEnum.UserLocalizedLangauage;
        }

        /// <summary>
        /// Inverse of GetTypeByIndex for the two members; a null type gives index 1, so null and
        /// UserLocalizedLangauage are indistinguishable after conversion.
        /// </summary>
        public static int GetIndexByType(LanguageTypeEnum? type)
        {
            if (type != null)
            {
                switch (type)
                {
                    case LanguageTypeEnum.UserLocalizedLangauage:
                        return USER_LOCALIZED_LANGUAGE_INDEX;
                    case LanguageTypeEnum.OrganizationBaseLanguage:
                        return ORGANIZATION_BASE_LANGUAGE_INDEX;
                }
            }
            return USER_LOCALIZED_LANGUAGE_INDEX;
        }
    }
}
