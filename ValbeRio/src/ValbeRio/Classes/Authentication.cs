using System;
using DevExpress.XtraEditors;
using Brivitro.Shared.Enums;

namespace ValbeRio.Classes
{
    /// <summary>
    /// The sign-in method chosen in a SQL Server authentication lookup, whose values are the lookup indices
    /// (1 Windows, 2 SQL Server, 3 Active Directory password, 4 Active Directory integrated).
    /// </summary>
    public static class Authentication
    {
        public const int WindowsIndex = AuthenticationType.WINDOWS_AUTHENTICATION_INDEX;
        public const int SqlServerIndex = AuthenticationType.STANDARD_AUTHENTICATION;
        public const int ActiveDirectoryPasswordIndex = AuthenticationType.ACTIVE_DIRECTORY_PASSWORD_INDEX;
        public const int ActiveDirectoryIntegratedIndex = AuthenticationType.ACTIVE_DIRECTORY_INTEGRATED_INDEX;

        public static bool IsWindowsAuthentication(LookUpEdit authenticationLookUpEdit)
        {
            return Convert.ToInt32(authenticationLookUpEdit.EditValue) == WindowsIndex;
        }

        public static bool IsActiveDirectoryIntegrated(LookUpEdit authenticationLookUpEdit)
        {
            return Convert.ToInt32(authenticationLookUpEdit.EditValue) == ActiveDirectoryIntegratedIndex;
        }
    }
}
