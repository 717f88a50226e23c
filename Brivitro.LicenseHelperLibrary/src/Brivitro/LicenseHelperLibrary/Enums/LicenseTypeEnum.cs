namespace Brivitro.LicenseHelperLibrary.Enums
{
    /// <summary>
    /// Licence types and the rules callers ask about them. No licence key format is known here (LicenseKey refuses
    /// every key), so no type is time limited.
    /// </summary>
    public static class LicenseTypeEnum
    {
        public enum LicenseType
        {
            Unknown,
            Free,
            Lite,
            Standard,
            Pro
        }

        public static bool IsLite(LicenseType type) => type == LicenseType.Lite;

        public static bool IsTrial(LicenseType type) => false;

        public static bool IsTimeLimited(LicenseType type) => false;

        /// <summary>Validity in days from the purchase date; 0 for a type without a time limit.</summary>
        public static int GetTimeDuration(LicenseType type) => 0;

        public static bool HasProFeatures(LicenseType type) => type == LicenseType.Pro;

        public static bool HasStandardFeatures(LicenseType type) => type == LicenseType.Standard || type == LicenseType.Pro;

        public static string ToString(LicenseType type)
        {
            return type == LicenseType.Unknown ? "Unknown" : type.ToString();
        }
    }
}
