/*
 * Stores the last admin connection settings in the shared LOGIN_INFO and writes all of it to the
 * configuration file through ConfigurationFileHelper.
 */
using Brivitro.ConfigurationFileHelperLibrary;
using System;

namespace Brivitro.AdministratorConsole.Tools
{
    public class LastConnectionInfo
    {
        public static LoginInfo LOGIN_INFO;

        public static void SetValues(string host, string database, string login, string authenticationType, string connectionMode)
        {
            LOGIN_INFO.AdminHost = host;
            LOGIN_INFO.AdminDatabase = database;
            // With WINDOWS_AUTHENTICATION, the stored AdminLogin keeps its previous value. A null
            // authenticationType throws here.
            if (!authenticationType.Equals("WINDOWS_AUTHENTICATION"))
            {
                LOGIN_INFO.AdminLogin = login;
            }
            LOGIN_INFO.AdminAuthenticationType = authenticationType;
            LOGIN_INFO.BrivitroConnectionMode = connectionMode;
            ConfigurationFileHelper.CreateConfFile(LOGIN_INFO);
        }
    }
}
