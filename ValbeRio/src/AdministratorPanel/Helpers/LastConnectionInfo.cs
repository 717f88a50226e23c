/*
 * Records the administrator's last server, database, login and authentication mode in the shared
 * LOGIN_INFO, then writes it to the configuration file.
 */
using ConfigurationFileHelperLibrary;

namespace AdministratorPanel.Helpers
{
    public class LastConnectionInfo
    {
        public static LoginInfo LOGIN_INFO;

        public static void SetValues(string host, string database, string login, bool windowsAuth)
        {
            LOGIN_INFO.AdminHost = host;
            LOGIN_INFO.AdminDatabase = database;
            // With Windows authentication the previously stored login is kept.
            if(!windowsAuth)
            {
                LOGIN_INFO.AdminLogin = login;
            }
            LOGIN_INFO.AdminWindowsAuth = windowsAuth;
            ConfigurationFileHelper.CreateConfFile(LOGIN_INFO);
        }

    }
}
