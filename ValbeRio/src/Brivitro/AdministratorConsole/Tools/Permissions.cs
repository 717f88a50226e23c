/*
 * Holds the current admin's rights as static flags that SetPermissions fills from LicenseHelper
 * queries, and derives the public properties from them. Until SetPermissions runs, every
 * permission reads false.
 */
using Brivitro.LicenseHelperLibrary.Repository;

namespace Brivitro.AdministratorConsole.Tools
{
    public static class Permissions
    {
        public static bool CanLogin
        {
            // Any one of sysadmin, database owner or the admins role is enough. CanEditLicense
            // uses the same rule.
            get { return isSysadmin || isDbOwner || isAdmins; }
        }

        public static bool CanAddUser
        {
            // Adding users and editing logins both depend only on the ALTER ANY LOGIN permission.
            get { return canAlterAnyLogin; }
        }
        /// <summary>
        /// Whether the current user can grant the "admins" role to other users
        /// </summary>
        public static bool CanGrantAdminsRole = false;

        public static bool CanEditLogin
        {
            get { return canAlterAnyLogin; }
        }

        public static bool CanEditLicense
        {
            get { return isSysadmin || isDbOwner || isAdmins; }
        }

        private static bool isSysadmin = false;
        private static bool isDbOwner = false;
        private static bool isAdmins = false;
        private static bool canAlterAnyLogin = false;

        /// <summary>
        /// Each call overwrites all four private flags. CanGrantAdminsRole is not set here.
        /// </summary>
        public static void SetPermissions(string connectionString, string login)
        {
            isSysadmin = LicenseHelper.IsUserAdmin(connectionString, login);
            isDbOwner = LicenseHelper.IsUserDbOwner(connectionString);
            isAdmins = LicenseHelper.HasUserAdminsRole(connectionString);
            canAlterAnyLogin = LicenseHelper.HasLoginPermissions(connectionString, "ALTER ANY LOGIN");
        }
    }
}
