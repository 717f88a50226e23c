/*
 * Installs a SQL Server instance and prepares it for the application. First it extracts the setup
 * package into a random temp folder, then runs a silent setup driven by a config file it writes
 * itself. Next, connected as sa, it creates an application login with a random password and grants
 * it rights. Finally, connected as that login, it creates the repository database and runs the
 * schema scripts. The order matters: the login and its CREATE ANY DATABASE grant must exist before
 * the repository step connects with them. The generated password is returned to the caller, and
 * the temp folder is removed afterwards.
 */
using System.IO;
using System.IO.Compression;
using System;
using System.Threading.Tasks;
using Brivitro.Web.Installer.Exceptions;
using Newtonsoft.Json;
using Brivitro.Web.Installer.Tools;
using System.Reflection;
using Microsoft.Data.SqlClient;
using Brivitro.Web.Installer.Properties;
using Brivitro.SQLServerExpressInstaller.Data;
using Brivitro.Scripts;

namespace Brivitro.Web.Installer.Services
{
    internal class SqlServerInstaller
    {
        public ExeInstallService ExeInstallService { get; }

        public SqlServerInstaller(ExeInstallService exeInstallService)
        {
            ExeInstallService = exeInstallService;
        }

        /// <summary>
        /// Installs sql server and returns the password for new user;
        /// </summary>
        public async Task<string> InstallAsync(string zipExePath, string serverName, string saPassword, string installationPath)
        {
            // Extraction sits before the try, so the finally only cleans up a folder whose path
            // extraction has already returned.
            string exeDirPath = await ExtractInstallerAsync(zipExePath);

            try
            {
                await RunInstallerAsync(exeDirPath, serverName, saPassword, installationPath);
                // Uses the sa password given to setup; the random password it returns is the only
                // credential used for the next step.
                string newPassword = await CreateUserAsync(Properties.Settings.Default.DbApplicationUser, "sa", saPassword, serverName);
                await CreateRepositoryAsync(serverName, Properties.Settings.Default.DbRepositoryName, Properties.Settings.Default.DbApplicationUser, newPassword);

                return newPassword;
            }
            finally
            {
                try
                {
                    // A failed delete is only logged, so it neither replaces the returned password
                    // nor hides an exception thrown by setup or the database steps.
                    Directory.Delete(exeDirPath, true);
                }
                catch (Exception ex)
                {
                    LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        private static string QuoteName(string name)
        {
            // Wraps the name in brackets and doubles any closing bracket, so "a]b" becomes
            // "[a]]b]".
            return "[" + name?.Replace("]", "]]") + "]";
        }

        private static async Task CreateRepositoryAsync(string serverName, string repositoryName, string user, string password)
        {
            var builder = new SqlConnectionStringBuilder()
            {
                DataSource = @"localhost\" + serverName,
                TrustServerCertificate = true,
                UserID = user,
                Password = password,
            };

            // No initial catalog is set, so the connection opens in the login's default database,
            // where CREATE DATABASE runs.
            using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
            {
                SqlCommand command = new SqlCommand($"CREATE DATABASE {QuoteName(repositoryName)}", connection);
                await command.Connection.OpenAsync();
                await command.ExecuteNonQueryAsync();

                // Switches the same open connection to the new database so the scripts create
                // their objects there.
                connection.ChangeDatabase(repositoryName);

                var scripts = RepositoryFileReader.GetCreateRepositoryResourceScripts();
                // Scripts run one at a time, in the order the reader returns them; the first
                // failure throws and stops the rest.
                foreach (var script in scripts)
                {
                    command = new SqlCommand(script, connection);
                    await command.ExecuteNonQueryAsync();
                }
            }
        }

        private static async Task<string> CreateUserAsync(string dbApplicationUser, string saLogin, string saPassword, string serverName)
        {
            // This password is both set on the new login and returned as the method's result.
            string randPassword = ValidationHelpers.GenerateRandomPassword();

            var builder = new SqlConnectionStringBuilder()
            {
                DataSource = @"localhost\" + serverName,
                TrustServerCertificate = true,
                UserID = saLogin,
                Password = saPassword,
            };

            // Any single quote in the password is doubled so the literal stays closed; for
            // example, ab'c is written as 'ab''c'.
            string sql = $@"CREATE LOGIN {QuoteName(dbApplicationUser)} WITH PASSWORD='{randPassword?.Replace("'", "''")}'";
            string sql2 = @"GRANT CREATE ANY DATABASE TO " + QuoteName(dbApplicationUser);
            // No server role: the portal creates its first account's login through this account
            // (RepositoryService.CreateFirstAccount), which needs only ALTER ANY LOGIN.
            string sql3 = @"GRANT ALTER ANY LOGIN TO " + QuoteName(dbApplicationUser);

            using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
            {
                // All three statements run in order on one sa connection, because the grants need
                // the login to exist.
                await connection.OpenAsync();

                SqlCommand command = new SqlCommand(sql, connection);
                await command.ExecuteNonQueryAsync();

                command = new SqlCommand(sql2, connection);
                await command.ExecuteNonQueryAsync();

                command = new SqlCommand(sql3, connection);
                await command.ExecuteNonQueryAsync();
            }

            return randPassword;
        }

        /// <summary>
        /// Runs the installer
        /// </summary>
        private async Task RunInstallerAsync(string exeDirPath, string serverName, string saPassword, string installationPath)
        {
            // The config file goes under the configured installation path, while the data
            // directory uses the installationPath parameter; the two can differ.
            string brivitroDir = Properties.Settings.Default.InstallationPath;
            string configFilePath = Path.Combine(brivitroDir, "SQLServerConfig.ini");
            Directory.CreateDirectory(brivitroDir);
            File.WriteAllText(configFilePath, Resources.SqlServerConfig);    // config needed for silent install

            // For example, "D:\Data" gives "D:\Data\MSSQLSERVER".
            string dataDir = Path.Combine(installationPath, "MSSQLSERVER");
            string setupExePath = Path.Combine(exeDirPath, "SETUP.exe");
            int code = await ExeInstallService.InstallInNewThreadAsync(setupExePath, new string[]
            {
                "/CONFIGURATIONFILE=\"" + configFilePath + "\"",
                "/IACCEPTSQLSERVERLICENSETERMS",
                "/HIDECONSOLE",
                "/INSTALLSQLDATADIR=\"" + dataDir + "\"",
                "/INSTANCENAME=\"" + serverName + "\"",
                "/SAPWD=\"" + saPassword + "\"",
            });

            // Any non-zero setup exit code becomes a generic exception. The code is logged as the
            // message, and the exception stops InstallAsync before any login is created.
            if (code != 0)
            {
                var ex = new Exception();
                LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name, $"Exit code: {code}");
                throw ex;
            }
        }

        private async Task<string> ExtractInstallerAsync(string zipExePath)
        {
            // extract the installer package to temp
            string exeDirPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // Runs the package itself with an /x target folder and the /q switch; a non-zero exit
            // code is logged and thrown in the same way as in setup.
            int code = await ExeInstallService.InstallInNewThreadAsync(zipExePath, new string[]
            {
                "/x:\"" + exeDirPath + "\"",
                "/q"
            });

            if (code != 0)
            {
                var ex = new Exception();
                LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name, $"Exit code: {code}");
                throw ex;
            }

            return exeDirPath;
        }
    }
}
