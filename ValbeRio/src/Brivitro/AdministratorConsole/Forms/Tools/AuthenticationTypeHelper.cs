/*
 * Translates between the string codes for SQL Server authentication types and the integer keys 1
 * to 5 that an authentication LookUpEdit holds as its EditValue. GetLookupIndex maps a code to its
 * key, and GetStringValueByIndex maps a key back to its code. The LookUpEdit helpers convert
 * EditValue to an int and then go through GetStringValueByIndex. The two switches must stay mirror
 * images, so a new type needs a string constant, an index and a case in both.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace Brivitro.AdministratorConsole.Forms.Tools
{
    public static class AuthenticationTypeHelper
    {
        public const string WindowsAuthentication = "WINDOWS_AUTHENTICATION";
        public const string SQLServerAuthentication = "SQL_SERVER_AUTHENTICATION";
        public const string ActiveDirectoryPassword = "ACTIVE_DIRECTORY_PASSWORD";
        public const string ActiveDirectoryIntegrated = "ACTIVE_DIRECTORY_INTEGRATED";
        public const string ActiveDirectoryInteractive = "ACTIVE_DIRECTORY_INTERACTIVE";

        /// <summary>
        /// Indexes start at 1, so 0, which Convert.ToInt32 gives for a null EditValue, matches no
        /// type.
        /// </summary>
        public const int WINDOWS_AUTHENTICATION_INDEX = 1;
        public const int STANDARD_AUTHENTICATION = 2;
        public const int ACTIVE_DIRECTORY_PASSWORD_INDEX = 3;
        public const int ACTIVE_DIRECTORY_INTEGRATED_INDEX = 4;
        public const int ACTIVE_DIRECTORY_INTERACTIVE_INDEX = 5;

        public static int? GetLookupIndex(string authenticationType)
        {
            switch (authenticationType)
            {
                case WindowsAuthentication:
                    return WINDOWS_AUTHENTICATION_INDEX;
                case SQLServerAuthentication:
                    return STANDARD_AUTHENTICATION;
                case ActiveDirectoryPassword:
                    return ACTIVE_DIRECTORY_PASSWORD_INDEX;
                case ActiveDirectoryIntegrated:
                    return ACTIVE_DIRECTORY_INTEGRATED_INDEX;               
                case ActiveDirectoryInteractive:
                    return ACTIVE_DIRECTORY_INTERACTIVE_INDEX;
                // Null, empty or unknown codes fall back to SQL Server authentication (2), so this
                // never returns null despite its int? type.
                default:
                    return STANDARD_AUTHENTICATION;
            }
        }

        public static string GetStringValueByIndex(int index)
        {
            switch (index)
            {
                case WINDOWS_AUTHENTICATION_INDEX:
                    return WindowsAuthentication;
                case STANDARD_AUTHENTICATION:
                    return SQLServerAuthentication;
                case ACTIVE_DIRECTORY_PASSWORD_INDEX:
                    return ActiveDirectoryPassword;
                case ACTIVE_DIRECTORY_INTEGRATED_INDEX:
                    return ActiveDirectoryIntegrated;
                case ACTIVE_DIRECTORY_INTERACTIVE_INDEX:
                    return ActiveDirectoryInteractive;
                // Any index outside 1 to 5, such as 0, gives string.Empty, and the Is... checks
                // then return false.
                default:
                    return string.Empty;
            }
        }

        public static bool IsWindowsAuthentication(LookUpEdit authenticationSqlServerLookUpEdit)
        {
            // A null EditValue becomes 0 and gives false, while a non-numeric string EditValue
            // makes Convert.ToInt32 throw FormatException.
            return GetStringValueByIndex(Convert.ToInt32(authenticationSqlServerLookUpEdit.EditValue)).Equals(WindowsAuthentication);
        }

        public static bool IsActiveDirectoryIntegrated(LookUpEdit authenticationSqlServerLookUpEdit)
        {
            return GetStringValueByIndex(Convert.ToInt32(authenticationSqlServerLookUpEdit.EditValue)).Equals(ActiveDirectoryIntegrated);
        }

        /// <summary>
        /// Unlike GetLookupIndex, this has no fallback and returns an empty string when the
        /// selection is missing or unknown.
        /// </summary>
        public static string GetStringValue(LookUpEdit authenticationSqlServerLookUpEdit)
        {
            return GetStringValueByIndex(Convert.ToInt32(authenticationSqlServerLookUpEdit.EditValue));
        }
    }
}
