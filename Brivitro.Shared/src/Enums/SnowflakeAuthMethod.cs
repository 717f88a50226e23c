/*
 * Maps the three Snowflake authentication methods between enum values, upper-case string codes and
 * fixed integer lookup indices 1 to 3. The string and index conversions both fall back to
 * LoginPassword when the input is unknown, so reading a value back never fails and never yields
 * null. GetLookupIndex and GetTypeByIndex are inverses for the three defined members.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.Enums
{
    public class SnowflakeAuthMethod
    {
        /// <summary>
        /// The lookup indices start at 1 and are independent of the enum's own underlying values,
        /// which start at 0.
        /// </summary>
        public const int LOGIN_PASSWORD = 1;
        public const int SSO_EXTERNAL_BROWSER = 2;
        public const int KEY_PAIR_AUTHENTICATION = 3;
        
        /// <summary>
        /// These private codes are shared by TypeToString and StringToType, so both directions stay
        /// matched.
        /// </summary>
        private const string LOGIN_PASSWORD_STRING = "LOGIN_PASSWORD";
        private const string SSO_EXTERNAL_BROWSER_STRING = "SSO_EXTERNAL_BROWSER";
        private const string KEY_PAIR_AUTHENTICATION_STRING = "KEY_PAIR_AUTHENTICATION";

        public enum SnowflakeAuthMethodEnum
        {
            LoginPassword,
            SSO_ExternalBrowser,
            KeyPairAuthentication
        }

        public static string TypeToString(SnowflakeAuthMethodEnum? authenticationType)
        {
            if (authenticationType != null)
            {
                switch (authenticationType)
                {
                    case SnowflakeAuthMethodEnum.LoginPassword:
                        return LOGIN_PASSWORD_STRING;
                    case SnowflakeAuthMethodEnum.SSO_ExternalBrowser:
                        return SSO_EXTERNAL_BROWSER_STRING;
                    case SnowflakeAuthMethodEnum.KeyPairAuthentication:
                        return KEY_PAIR_AUTHENTICATION_STRING;
                    default:
                        break;
                }
            }

            return null;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, and null or an unrecognised code gives
        /// LoginPassword rather than an error.
        /// </summary>
        public static SnowflakeAuthMethodEnum StringToType(string authenticationType)
        {
            switch (authenticationType)
            {
                case LOGIN_PASSWORD_STRING:
                    return SnowflakeAuthMethodEnum.LoginPassword;
                case SSO_EXTERNAL_BROWSER_STRING:
                    return SnowflakeAuthMethodEnum.SSO_ExternalBrowser;
                case KEY_PAIR_AUTHENTICATION_STRING:
                    return SnowflakeAuthMethodEnum.KeyPairAuthentication;
                default:
                    return SnowflakeAuthMethodEnum.LoginPassword;
            }
        }

        /// <summary>
        /// For example, KeyPairAuthentication gives 3, and only an undefined cast value reaches the
        /// null branch.
        /// </summary>
        public static int? GetLookupIndex(SnowflakeAuthMethodEnum authenticationType)
        {
            switch (authenticationType)
            {
                case SnowflakeAuthMethodEnum.LoginPassword:
                    return LOGIN_PASSWORD;
                case SnowflakeAuthMethodEnum.SSO_ExternalBrowser:
                    return SSO_EXTERNAL_BROWSER;
                case SnowflakeAuthMethodEnum.KeyPairAuthentication:
                    return KEY_PAIR_AUTHENTICATION;
                default:
                    return null;
            }
        }
        /// <summary>
        /// The switch is the sole body of the if, so a null index skips it. Null, 0 or any number
        /// above 3 ends at the LoginPassword fallback, while 2 gives SSO_ExternalBrowser.
        /// </summary>
        public static SnowflakeAuthMethodEnum GetTypeByIndex(int? index)
        {
            if(index != null)
            switch (index)
            {
                case LOGIN_PASSWORD:
                    return SnowflakeAuthMethodEnum.LoginPassword;
                    case SSO_EXTERNAL_BROWSER:
                    return SnowflakeAuthMethodEnum.SSO_ExternalBrowser;
                    case KEY_PAIR_AUTHENTICATION:
                    return SnowflakeAuthMethodEnum.KeyPairAuthentication;
                default:
                    break;
            }
            return SnowflakeAuthMethodEnum.LoginPassword;
        }
    }
}
