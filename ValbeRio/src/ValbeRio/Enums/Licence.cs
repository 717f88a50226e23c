/*
 * Holds the active licence and the feature tier it unlocks as static state for the whole process.
 * SetFunctionality must run first to fill LicenseType, LicenseKey and Features. The other members
 * only read Features and treat the tiers as nested: ForPro passes every check, ForStandardOrPro
 * passes the Standard and All checks, and ForAll passes only the All check.
 */
using System;
using ValbeRio.Licences;
using Brivitro.LicenseHelperLibrary.Enums;
using Brivitro.LicenseHelperLibrary.License;

namespace ValbeRio.Enums
{
    static class Licence
    {
        public static LicenseTypeEnum.LicenseType LicenseType { get; private set; }
        public static LicenseKey LicenseKey { get; private set; }
        public static bool ProFeaturesEnabled
        {
            get
            {
                return Features == EnabledFeaturesEnum.ForPro;
            }
        }
        public static bool StandardFeaturesEnabled
        {
            get
            {
                return Features == EnabledFeaturesEnum.ForStandardOrPro || Features == EnabledFeaturesEnum.ForPro; 
            }
        }
        public static EnabledFeaturesEnum Features { get; private set; }

        public static void  SetFunctionality(LicenseKey key)
        {
            LicenseType = key.Type;
            LicenseKey = key;
            // Pro is tested before Standard, so a type for which both hold gets ForPro. A type
            // with neither falls back to ForAll.
            if (LicenseTypeEnum.HasProFeatures(LicenseType))
            {
                Features = EnabledFeaturesEnum.ForPro;
            }
            else if (LicenseTypeEnum.HasStandardFeatures(LicenseType))
            {
                Features = EnabledFeaturesEnum.ForStandardOrPro;
            }
            else
            {
                Features = EnabledFeaturesEnum.ForAll;
            }
        }
        public static bool IsEnabled(EnabledFeaturesEnum features)
        {
            // For example, after a Standard licence sets ForStandardOrPro,
            // IsEnabled(ForStandardOrPro) is true and IsEnabled(ForPro) is false. Any value
            // outside the three listed returns false.
            switch (features)
            {
                case EnabledFeaturesEnum.ForAll:
                    return true;
                case EnabledFeaturesEnum.ForStandardOrPro:
                    return StandardFeaturesEnabled || ProFeaturesEnabled;
                case EnabledFeaturesEnum.ForPro:
                    return ProFeaturesEnabled;
                default:
                    return false;
            }
        }
        public static String FeatureText(EnabledFeaturesEnum features)
        {
            switch (features)
            {
                case EnabledFeaturesEnum.ForAll:
                    return "Pro";
                case EnabledFeaturesEnum.ForStandardOrPro:
                    return "Standard or Pro";
                case EnabledFeaturesEnum.ForPro:
                    return "Pro";
                default:
                    return "Pro";
            }
        }
    }
}
