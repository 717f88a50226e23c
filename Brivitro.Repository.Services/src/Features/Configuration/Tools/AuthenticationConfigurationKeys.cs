/*
 * Defines the configuration keys for the supported sign-in methods and maps each key to a readable
 * label. GetDisplayName is the only reader of the private table and throws on keys it does not
 * hold.
 */
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.Configuration.Tools
{
    public static class AuthenticationConfigurationKeys
    {
        public const string AUTHENTICATION_AD = "AUTHENTICATION_AD";
        public const string AUTHENTICATION_SSO = "AUTHENTICATION_SSO";
        public const string AUTHENTICATION_SQL = "AUTHENTICATION_SQL";
        public const string AUTHENTICATION_WINDOWS = "AUTHENTICATION_WINDOWS";
        public const string AUTHENTICATION_GOOGLE = "AUTHENTICATION_GOOGLE";
        public const string AUTHENTICATION_AZURE_AD = "AUTHENTICATION_AZURE_AD";
        public const string AUTHENTICATION_CODE = "AUTHENTICATION_CODE";
        public const string AUTHENTICATION_REDIRECT_SSO = "AUTHENTICATION_REDIRECT_SSO";


        /// <summary>
        /// Holds one label per key constant above, eight in all. A new key needs an entry here, or
        /// GetDisplayName will throw for it.
        /// </summary>
        private static readonly Dictionary<string, string> displayNames = new()
        {
            [AUTHENTICATION_AD] = "Active Directory",
            [AUTHENTICATION_SSO] = "SSO Service (SAML)",
            [AUTHENTICATION_SQL] = "Microsoft SQL Server",
            [AUTHENTICATION_WINDOWS] = "Local Windows authentication",
            [AUTHENTICATION_GOOGLE] = "Google",
            [AUTHENTICATION_AZURE_AD] = "Azure AD",
            [AUTHENTICATION_CODE] = "E-mail",
            [AUTHENTICATION_REDIRECT_SSO] = "Redirect to SSO",
        };

        public static string GetDisplayName(string key)
        {
            // Lookup is exact and case-sensitive. A null key makes TryGetValue throw
            // ArgumentNullException before the custom message is built.
            if (!displayNames.TryGetValue(key, out var displayName))
                throw new KeyNotFoundException("Provided key value (" + key + ") is not supported.");
            return displayName;
        }

    }
}
