/*
 * Stores the last host, database and authentication mode in the shared static LOGIN_INFO and
 * writes it out through ConfigurationFileHelper.CreateConfFile. With Windows authentication, the
 * stored AdminLogin is left unchanged.
 */
using Brivitro.ConfigurationFileHelperLibrary;

namespace Brivitro.AdministratorConsole.Helpers
{
    //Saves last database connection information on computer
    public class LastConnectionInfo
    {
        public static LoginInfo LOGIN_INFO;

        public static void SetValues(string host, string database,string login, bool windowsAuth)
        {
            LOGIN_INFO.AdminHost = host;
            LOGIN_INFO.AdminDatabase = database;
            if (!windowsAuth)
                LOGIN_INFO.AdminLogin = login;
            LOGIN_INFO.AdminWindowsAuth = windowsAuth;

            ConfigurationFileHelper.CreateConfFile(LOGIN_INFO);
        }
    }
}
