/*
 * Converts the Azure authentication enum to stored strings and to display labels, and parses
 * stored strings back, with Interactive as the fallback when a stored string cannot be read.
 */
namespace Brivitro.Shared.Enums
{
    public static class AzureAuthenticationTypeEnum
    {
        public enum AzureAuthenticationType
        {
            Interactive,
            ServicePrincipal
        }

        /// <summary>
        /// StringToType reads these stored forms; the display strings below are only for showing
        /// and are never parsed back.
        /// </summary>
        private const string INTERACTIVE = "INTERACTIVE";
        private const string SERVICE_PRINCIPAL = "SERVICE_PRINCIPAL";

        private const string INTERACTIVE_DISPLAY_STRING = "Interactive";
        private const string SERVICE_PRINCIPAL_DISPLAY_STRING = "Service Principal";

        public static AzureAuthenticationType DefaultAzureAuthenticationType => AzureAuthenticationType.Interactive;

        /// <summary>
        /// Returns null rather than a default for null or unrecognised text, so callers can tell a
        /// missing setting from an Interactive one. StringToTypeOrDefault adds the fallback.
        /// </summary>
        public static AzureAuthenticationType? StringToType(string type)
        {
            switch (type)
            {
                case INTERACTIVE:
                    return AzureAuthenticationType.Interactive;
                case SERVICE_PRINCIPAL:
                    return AzureAuthenticationType.ServicePrincipal;
                default:
                    return null;
            }
        }

        public static string TypeToString(AzureAuthenticationType type)
        {
            switch (type)
            {
                case AzureAuthenticationType.Interactive:
                    return INTERACTIVE;
                case AzureAuthenticationType.ServicePrincipal:
                    return SERVICE_PRINCIPAL;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Accepts null and returns null for it, as it does for any unmatched value.
        /// </summary>
        public static string TypeToStringForDisplay(AzureAuthenticationType? type)
        {
            switch (type)
            {
                case AzureAuthenticationType.Interactive:
                    return INTERACTIVE_DISPLAY_STRING;
                case AzureAuthenticationType.ServicePrincipal:
                    return SERVICE_PRINCIPAL_DISPLAY_STRING;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Example: "SERVICE_PRINCIPAL" gives ServicePrincipal, but "service_principal" does not
        /// match the case-sensitive switch and gives Interactive.
        /// </summary>
        public static AzureAuthenticationType StringToTypeOrDefault(string type)
        {
            return StringToType(type) ?? DefaultAzureAuthenticationType;
        }
    }
}
