/*
 * Records the latest admin connection settings in one shared static LoginInfo, then writes that
 * object out through ConfigurationFileHelper.CreateConfFile.
 */
using ConfigurationFileHelperLibrary;
using Brivitro.Helpers;

namespace Brivitro.Helpers
{
    public class LastConnectionInfo
    {
        public static LoginInfo LOGIN_INFO;
		
		public static void SetValues(string host, string database, string login, bool windowsAuth) {
			LastConnectionInfo.LOGIN_INFO.AdminHost = host;
			LastConnectionInfo.LOGIN_INFO.AdminDatabase = database;
			// Under Windows authentication the stored login is left unchanged rather than cleared,
			// so a previous SQL login survives.
			if (!windowsAuth) {
				LastConnectionInfo.LOGIN_INFO.AdminLogin = login;
			}
			LastConnectionInfo.LOGIN_INFO.AdminWindowsAuth = windowsAuth;
			ConfigurationFileHelper.CreateConfFile(LastConnectionInfo.LOGIN_INFO, (LoginInfo)null);
		}
    }
}
