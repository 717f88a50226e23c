using System;
using DevExpress.XtraEditors;
using Brivitro.LicenseHelperLibrary.Repository;

namespace ValbeRio.Classes
{
    /// <summary>
    /// The sign-in method chosen in a SQL Server authentication lookup, whose values are the lookup indices
    /// (1 Windows, 2 SQL Server, 3 Active Directory password, 4 Active Directory integrated).
    /// </summary>
    public static class Authentication
    {
        public const int WindowsIndex = 1;
        public const int SqlServerIndex = 2;
        public const int ActiveDirectoryPasswordIndex = 3;
        public const int ActiveDirectoryIntegratedIndex = 4;

        public static bool IsWindowsAuthentication(LookUpEdit authenticationLookUpEdit)
        {
            return Convert.ToInt32(authenticationLookUpEdit.EditValue) == WindowsIndex;
        }

        public static bool IsActiveDirectoryIntegrated(LookUpEdit authenticationLookUpEdit)
        {
            return Convert.ToInt32(authenticationLookUpEdit.EditValue) == ActiveDirectoryIntegratedIndex;
        }

        /// <summary>
        /// The method's name as LicenseHelper's connection strings take it (null for SQL Server authentication).
        /// </summary>
        public static string GetAuthenticationType(LookUpEdit authenticationLookUpEdit)
        {
            switch (Convert.ToInt32(authenticationLookUpEdit.EditValue))
            {
                case WindowsIndex:
                    return LicenseHelper.WindowsAuthentication;
                case ActiveDirectoryPasswordIndex:
                    return LicenseHelper.ActiveDirectoryPassword;
                case ActiveDirectoryIntegratedIndex:
                    return LicenseHelper.ActiveDirectoryIntegrated;
                default:
                    return null;
            }
        }
    }
}
