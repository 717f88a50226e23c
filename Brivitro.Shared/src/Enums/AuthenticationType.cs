/*
 * Translates the authentication enum into three other forms and back: stored strings, integer
 * lookup indexes and a short label for logs. It also checks which types need no password. Each
 * conversion is a pair of switches that must be kept in step, TypeToString with StringToType and
 * GetLookupIndex with GetTypeByIndex. The reverse direction never fails and falls back to
 * StandardAuthentication for unknown or null input. The forward direction returns null for values
 * outside the defined members.
 */
namespace Brivitro.Shared.Enums {
    public static class AuthenticationType
    {
        /// <summary>
        /// Lookup indexes come from these constants, not from enum declaration order.
        /// StandardAuthentication is the fourth member (underlying value 3) but its index is 2, so
        /// casting the enum to int does not give an index.
        /// </summary>
        public const int WINDOWS_AUTHENTICATION_INDEX = 1;
        public const int STANDARD_AUTHENTICATION = 2;
        public const int ACTIVE_DIRECTORY_PASSWORD_INDEX = 3;
        public const int ACTIVE_DIRECTORY_INTEGRATED_INDEX = 4;
        public const int ACTIVE_DIRECTORY_INTERACTIVE_INDEX = 5;
        public const int TOKEN_INDEX = 6;

        /// <summary>
        /// Public so other code can compare against the stored Windows string; the other stored
        /// strings appear only as literals in the switches below.
        /// </summary>
        public const string WINDOWS_AUTHENTICATION = "WINDOWS_AUTHENTICATION";

        /// <summary>
        /// Member order here differs from the index constants, and adding a member needs a matching
        /// case in every switch of this class.
        /// </summary>
        public enum AuthenticationTypeEnum {
            WindowsAuthentication,
            ActiveDirectoryPassword,
            ActiveDirectoryIntegrated,
            StandardAuthentication,
            ActiveDirectoryInteractive,
            Token
        }

        /// <summary>
        /// Null gives null. StandardAuthentication is stored as SQL_SERVER_AUTHENTICATION, so for
        /// that member the stored string does not match the member name.
        /// </summary>
        public static string TypeToString(AuthenticationTypeEnum? authenticationType) {
            if (authenticationType == null) {
                return null;
            }

            switch (authenticationType) {
                case AuthenticationTypeEnum.WindowsAuthentication:
                    return WINDOWS_AUTHENTICATION;
                case AuthenticationTypeEnum.StandardAuthentication:
                    return "SQL_SERVER_AUTHENTICATION";
                case AuthenticationTypeEnum.ActiveDirectoryPassword:
                    return "ACTIVE_DIRECTORY_PASSWORD";
                case AuthenticationTypeEnum.ActiveDirectoryIntegrated:
                    return "ACTIVE_DIRECTORY_INTEGRATED";
                case AuthenticationTypeEnum.ActiveDirectoryInteractive:
                    return "ACTIVE_DIRECTORY_INTERACTIVE";
                case AuthenticationTypeEnum.Token:
                    return "TOKEN";
                // Reached only by an integer cast to the enum that matches no member.
                default:
                    return null;
            }
        }

        /// <summary>
        /// A null, unrecognised or differently cased string matches no case and yields
        /// StandardAuthentication. A round trip through TypeToString therefore returns the same
        /// value only for defined members.
        /// </summary>
        public static AuthenticationTypeEnum StringToType(string authenticationType) {
            switch (authenticationType) {
                case WINDOWS_AUTHENTICATION:
                    return AuthenticationTypeEnum.WindowsAuthentication;
                case "SQL_SERVER_AUTHENTICATION":
                    return AuthenticationTypeEnum.StandardAuthentication;
                case "ACTIVE_DIRECTORY_PASSWORD":
                    return AuthenticationTypeEnum.ActiveDirectoryPassword;
                case "ACTIVE_DIRECTORY_INTEGRATED":
                    return AuthenticationTypeEnum.ActiveDirectoryIntegrated;
                case "ACTIVE_DIRECTORY_INTERACTIVE":
                    return AuthenticationTypeEnum.ActiveDirectoryInteractive;
                case "TOKEN":
                    return AuthenticationTypeEnum.Token;
                default:
                    return AuthenticationTypeEnum.StandardAuthentication;
            }
        }

        /// <summary>
        /// Example: ActiveDirectoryInteractive returns 5, and GetTypeByIndex(5) returns
        /// ActiveDirectoryInteractive again.
        /// </summary>
        public static int? GetLookupIndex(AuthenticationTypeEnum authenticationType) {
            switch (authenticationType) {
                case AuthenticationTypeEnum.WindowsAuthentication:
                    return WINDOWS_AUTHENTICATION_INDEX;
                case AuthenticationTypeEnum.StandardAuthentication:
                    return STANDARD_AUTHENTICATION;
                case AuthenticationTypeEnum.ActiveDirectoryPassword:
                    return ACTIVE_DIRECTORY_PASSWORD_INDEX;
                case AuthenticationTypeEnum.ActiveDirectoryIntegrated:
                    return ACTIVE_DIRECTORY_INTEGRATED_INDEX;
                case AuthenticationTypeEnum.ActiveDirectoryInteractive:
                    return ACTIVE_DIRECTORY_INTERACTIVE_INDEX;
                case AuthenticationTypeEnum.Token:
                    return TOKEN_INDEX;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Null, zero, negative or any index above 6 falls to StandardAuthentication, so
        /// GetTypeByIndex(7) gives StandardAuthentication rather than an error.
        /// </summary>
        public static AuthenticationTypeEnum GetTypeByIndex(int? index) {
            switch (index) {
                case WINDOWS_AUTHENTICATION_INDEX:
                    return AuthenticationTypeEnum.WindowsAuthentication;
                case STANDARD_AUTHENTICATION:
                    return AuthenticationTypeEnum.StandardAuthentication;
                case ACTIVE_DIRECTORY_PASSWORD_INDEX:
                    return AuthenticationTypeEnum.ActiveDirectoryPassword;
                case ACTIVE_DIRECTORY_INTEGRATED_INDEX:
                    return AuthenticationTypeEnum.ActiveDirectoryIntegrated;
                case ACTIVE_DIRECTORY_INTERACTIVE_INDEX:
                    return AuthenticationTypeEnum.ActiveDirectoryInteractive;
                case TOKEN_INDEX:
                    return AuthenticationTypeEnum.Token;
                default:
                    return AuthenticationTypeEnum.StandardAuthentication;
            }
        }

        /// <summary>
        /// True for WindowsAuthentication, ActiveDirectoryIntegrated and Token. Token is tested in
        /// the default branch, which gives the same result as listing it as a third case.
        /// </summary>
        public static bool IsNoPasswordAuthentication(AuthenticationTypeEnum authenticationType) {
            switch (authenticationType) {
                case AuthenticationTypeEnum.WindowsAuthentication:
                case AuthenticationTypeEnum.ActiveDirectoryIntegrated:
                    return true;
                default:
                    return authenticationType == AuthenticationTypeEnum.Token;
            }
        }

        /// <summary>
        /// The three Active Directory variants share the label AD. Token and any unmatched value
        /// return null, so callers get no label for them.
        /// </summary>
        public static string GetAuthenticationNameForLogging(AuthenticationTypeEnum authenticationType) {
            switch (authenticationType) {
                case AuthenticationTypeEnum.WindowsAuthentication:
                    return "LOCAL";
                case AuthenticationTypeEnum.StandardAuthentication:
                    return "REPOUSER";
                case AuthenticationTypeEnum.ActiveDirectoryPassword:
                case AuthenticationTypeEnum.ActiveDirectoryIntegrated:
                case AuthenticationTypeEnum.ActiveDirectoryInteractive:
                    return "AD";
                default:
                    return null;
            }
        }
    }
}
