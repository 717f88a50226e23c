using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Brivitro.CustomMessageBox;
using Brivitro.Data.Commands.Enums;
using Microsoft.Data.SqlClient;

namespace Brivitro.LicenseHelperLibrary.Repository
{
    /// <summary>
    /// Questions about a repository on SQL Server: its connection, its version, the signed-in login's rights, and
    /// its users and their licences. Every query takes its values as parameters; rights are asked of SQL Server's
    /// built-in functions (IS_SRVROLEMEMBER, IS_MEMBER, IS_ROLEMEMBER, HAS_PERMS_BY_NAME).
    /// </summary>
    public class LicenseHelper
    {
        public const string WindowsAuthentication = "WINDOWS_AUTHENTICATION";
        public const string ActiveDirectoryPassword = "ACTIVE_DIRECTORY_PASSWORD";
        public const string ActiveDirectoryIntegrated = "ACTIVE_DIRECTORY_INTEGRATED";
        public const string ActiveDirectoryInteractive = "ACTIVE_DIRECTORY_INTERACTIVE";
        /// <summary>
        /// What the licence page stores as the key of a user of the free edition (its "Free" choice). It is no
        /// licence key: LicenseKey does not read it, and it gives only what the free edition allows.
        /// </summary>
        public const string FREE_KEY = "FREE";

        public DatabaseType DatabaseType { get; private set; }
        public string ConnectionString { get; private set; }

        public void Initialize(DatabaseType databaseType, string connectionString)
        {
            DatabaseType = databaseType;
            ConnectionString = connectionString;
        }

        #region Connection
        /// <summary>
        /// The console's connection string. trustServerCertificate says whether TrustServerCertificate is set at all,
        /// trustServerCertificateValue its value; encryptValue is the Encrypt value.
        /// </summary>
        public static string GetConnectionStringForAdministratorConsole(string applicationName, string database, DatabaseType databaseType,
            string serverName = null, string username = null, string password = null, string authenticationType = null,
            bool trustServerCertificate = false, bool trustServerCertificateValue = false, bool encryptValue = false, string port = null)
        {
            if (databaseType != DatabaseType.SqlServer && databaseType != DatabaseType.AzureSQLDatabase)
            {
                throw new NotSupportedException($"The Administration Console manages SQL Server repositories, not {databaseType}.");
            }
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = string.IsNullOrWhiteSpace(port) ? serverName : $"{serverName},{port}",
                InitialCatalog = database,
                ApplicationName = applicationName,
                Encrypt = encryptValue
            };
            if (trustServerCertificate)
            {
                builder.TrustServerCertificate = trustServerCertificateValue;
            }
            switch (authenticationType)
            {
                case WindowsAuthentication:
                    builder.IntegratedSecurity = true;
                    break;
                case ActiveDirectoryIntegrated:
                    builder.Authentication = SqlAuthenticationMethod.ActiveDirectoryIntegrated;
                    break;
                case ActiveDirectoryInteractive:
                    builder.Authentication = SqlAuthenticationMethod.ActiveDirectoryInteractive;
                    builder.UserID = username;
                    break;
                case ActiveDirectoryPassword:
                    builder.Authentication = SqlAuthenticationMethod.ActiveDirectoryPassword;
                    builder.UserID = username;
                    builder.Password = password;
                    break;
                default:
                    builder.UserID = username;
                    builder.Password = password;
                    break;
            }
            return builder.ConnectionString;
        }

        /// <summary>
        /// Azure SQL Database, Azure Synapse and Azure SQL Managed Instance (SERVERPROPERTY('EngineEdition') 5, 6, 8).
        /// A server that does not know SERVERPROPERTY (SQL error 195) has no such engine edition.
        /// </summary>
        public static bool CheckIfRepositoryIsAzure(string connectionString)
        {
            try
            {
                object edition = Scalar(connectionString, "SELECT CAST(SERVERPROPERTY('EngineEdition') AS int)");
                int value = edition == null || edition is DBNull ? 0 : Convert.ToInt32(edition);
                return value == 5 || value == 6 || value == 8;
            }
            catch (SqlException e) when (e.Number == 195)
            {
                return false;
            }
        }

        /// <summary>
        /// The database is a repository when it holds the licenses, databases and version tables with the columns
        /// the programs read.
        /// </summary>
        public static bool CheckIfRepositoryIsValid(string connectionString, string database)
        {
            const string sql =
                "SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS " +
                "WHERE TABLE_CATALOG = @database AND TABLE_SCHEMA = 'dbo' AND (" +
                "(TABLE_NAME = 'licenses' AND COLUMN_NAME IN ('license_id', 'login', 'key', 'is_offline')) OR " +
                "(TABLE_NAME = 'databases' AND COLUMN_NAME IN ('database_id', 'title', 'type', 'name')) OR " +
                "(TABLE_NAME = 'version' AND COLUMN_NAME IN ('version', 'update')))";
            return Convert.ToInt32(Scalar(connectionString, sql, ("@database", database))) == 10;
        }
        #endregion

        #region Rights of the signed-in login
        /// <summary>Member of the server role sysadmin.</summary>
        public static bool IsUserAdmin(string connectionString, string login)
        {
            return IsOne(Scalar(connectionString, "SELECT IS_SRVROLEMEMBER('sysadmin', @login)", ("@login", login)));
        }

        /// <summary>Member of db_owner in the repository.</summary>
        public static bool IsUserDbOwner(string connectionString)
        {
            return IsOne(Scalar(connectionString, "SELECT IS_MEMBER('db_owner')"));
        }

        /// <summary>Member of the repository's admins role.</summary>
        public static bool HasUserAdminsRole(string connectionString)
        {
            return IsOne(Scalar(connectionString, "SELECT IS_MEMBER('admins')"));
        }

        /// <summary>Has the server permission (e.g. ALTER ANY LOGIN).</summary>
        public static bool HasLoginPermissions(string connectionString, string permission)
        {
            return IsOne(Scalar(connectionString, "SELECT HAS_PERMS_BY_NAME(NULL, NULL, @permission)", ("@permission", permission)));
        }
        #endregion

        #region Users and licences
        /// <summary>A server login of that name exists (every login is a member of the server role public).</summary>
        public static bool CheckIfUserExists(string connectionString, string login)
        {
            return IsOne(Scalar(connectionString, "SELECT IS_SRVROLEMEMBER('public', @login)", ("@login", login)));
        }

        /// <summary>
        /// The id the next licences row takes; -1 (after showing the error) when the licences can't be read.
        /// </summary>
        public static int GetNextLicenseId(string connectionString, string databaseName)
        {
            try
            {
                return Convert.ToInt32(Scalar(connectionString, "SELECT COALESCE(MAX(license_id), 0) + 1 FROM licenses"));
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, $"Unable to read the licences of {databaseName}.", "SqlServer");
                return -1;
            }
        }

        /// <summary>
        /// The repository's users: its licences rows, each with whether its server login exists and whether it is a
        /// member of the users role (active).
        /// </summary>
        public static List<RepositoryLicense> GetRepositoryLicenses(string connectionString)
        {
            const string sql =
                "SELECT license_id, login, \"key\", is_offline, " +
                "IS_SRVROLEMEMBER('public', login) AS has_login, IS_ROLEMEMBER('users', login) AS is_active " +
                "FROM licenses ORDER BY login";
            var licenses = new List<RepositoryLicense>();
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (var command = new SqlCommand(sql, connection))
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        licenses.Add(new RepositoryLicense
                        {
                            LicenseId = Convert.ToInt32(reader["license_id"]),
                            Login = reader["login"] as string,
                            Key = reader["key"] as string ?? string.Empty,
                            IsOffline = reader["is_offline"] is DBNull ? false : Convert.ToBoolean(reader["is_offline"]),
                            HasLogin = IsOne(reader["has_login"]),
                            IsActive = IsOne(reader["is_active"])
                        });
                    }
                }
            }
            return licenses;
        }

        /// <summary>
        /// Stores a licence key for the login, after the key has been verified (new LicenseKey throws
        /// IncorrectKeyException for a key it can't verify, and nothing is written then).
        /// </summary>
        public static bool SetLicenseKey(string connectionString, string login, string key)
        {
            var licenseKey = new License.LicenseKey(key);
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (var command = new SqlCommand("UPDATE licenses SET \"key\" = @key WHERE login = @login", connection))
                {
                    command.Parameters.AddWithValue("@key", licenseKey.Code);
                    command.Parameters.AddWithValue("@login", login);
                    return command.ExecuteNonQuery() == 1;
                }
            }
        }
        #endregion

        #region Licences of one login (Repository Creator)
        /// <summary>The login has a licences row with a key (a bought one or the free edition's).</summary>
        public static bool CheckIfUserHasLicense(string connectionString, string login, string database)
        {
            try
            {
                return Convert.ToInt32(Scalar(InDatabase(connectionString, database),
                    "SELECT COUNT(*) FROM licenses WHERE login = @login AND \"key\" IS NOT NULL AND \"key\" <> ''", ("@login", login))) > 0;
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, $"Unable to read the licences of {database}.", "SqlServer");
                return false;
            }
        }

        /// <summary>
        /// The login's licences rows, oldest first; empty (after showing the error) when they can't be read.
        /// </summary>
        public static BindingList<LicenseDB> GetUserLicenses(string connectionString, string database, string login)
        {
            const string sql =
                "SELECT login, name, \"key\", IS_ROLEMEMBER('users', login) AS is_active FROM licenses " +
                "WHERE login = @login ORDER BY license_id";
            var licenses = new BindingList<LicenseDB>();
            try
            {
                using (var connection = new SqlConnection(InDatabase(connectionString, database)))
                {
                    connection.Open();
                    using (var command = new SqlCommand(sql, connection))
                    {
                        command.Parameters.AddWithValue("@login", login ?? string.Empty);
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string key = reader["key"] as string ?? string.Empty;
                                licenses.Add(new LicenseDB(reader["login"] as string ?? string.Empty, reader["name"] as string, null, key,
                                    IsOne(reader["is_active"]), false, key == FREE_KEY));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, $"Unable to read the licences of {database}.", "SqlServer");
            }
            return licenses;
        }

        /// <summary>
        /// Adds the login's database user to the repository's users role (isActive) or takes it out of it.
        /// </summary>
        public static bool ActivateUser(string connectionString, string database, string login, bool isActive)
        {
            try
            {
                Scalar(InDatabase(connectionString, database),
                    isActive ? "EXEC sp_addrolemember @rolename = N'users', @membername = @login"
                             : "EXEC sp_droprolemember @rolename = N'users', @membername = @login",
                    ("@login", login));
                return true;
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, isActive ? $"Unable to activate user {login}." : $"Unable to deactivate user {login}.", "SqlServer");
                return false;
            }
        }

        /// <summary>
        /// The id of the login's licences row (the connection string names the repository); -1 (after showing the
        /// error) when there is none or it can't be read.
        /// </summary>
        public static int GetLicenseIdForLogin(string connectionString, string login)
        {
            try
            {
                object id = Scalar(connectionString, "SELECT MIN(license_id) FROM licenses WHERE login = @login", ("@login", login));
                if (id == null || id is DBNull)
                {
                    CustomMessageBoxForm.Show($"User {login} has no licence in the repository.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
                return Convert.ToInt32(id);
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, $"Unable to read the licence of {login}.", "SqlServer");
                return -1;
            }
        }

        /// <summary>The connection string with the repository database as its catalog (when one is named).</summary>
        private static string InDatabase(string connectionString, string database)
        {
            if (string.IsNullOrEmpty(database))
                return connectionString;
            return new SqlConnectionStringBuilder(connectionString) { InitialCatalog = database }.ConnectionString;
        }
        #endregion

        #region Repository version
        /// <summary>
        /// Compares the repository's latest version row with the program's version and update.
        /// </summary>
        public RepositoryVersionEnum.RepositoryVersion CompareRepositoryVersion(string connectionString, int version, int update, int build)
        {
            RepositoryVesion repository = GetRepositoryVersion(connectionString);
            if (repository == null)
                return RepositoryVersionEnum.RepositoryVersion.NotSupported;
            if (!repository.Stable)
                return RepositoryVersionEnum.RepositoryVersion.Unstable;
            if (repository.Version < version)
                return RepositoryVersionEnum.RepositoryVersion.OlderMajor;
            int result = repository.CompareTo(version, update);
            if (result < 0)
                return RepositoryVersionEnum.RepositoryVersion.Older;
            return result == 0 ? RepositoryVersionEnum.RepositoryVersion.Equal : RepositoryVersionEnum.RepositoryVersion.TooNew;
        }

        /// <summary>
        /// True when the program can work with the repository; otherwise, unless withoutMessages, tells the user why.
        /// result is computed when it does not hold a comparison yet (NotSupported is taken as not computed).
        /// </summary>
        public bool CheckRepositoryVersion(string connectionString, int version, int update, int build, bool withoutMessages,
            ref RepositoryVersionEnum.RepositoryVersion result)
        {
            if (result == RepositoryVersionEnum.RepositoryVersion.NotSupported)
                result = CompareRepositoryVersion(connectionString, version, update, build);
            string message;
            switch (result)
            {
                case RepositoryVersionEnum.RepositoryVersion.Equal:
                    return true;
                case RepositoryVersionEnum.RepositoryVersion.Older:
                case RepositoryVersionEnum.RepositoryVersion.OlderMajor:
                    message = $"The repository is older than this program ({version}.{update}). Upgrade it with the Repository Creator first.";
                    break;
                case RepositoryVersionEnum.RepositoryVersion.TooNew:
                    message = $"The repository is newer than this program ({version}.{update}). Install the newer version of the program.";
                    break;
                case RepositoryVersionEnum.RepositoryVersion.Unstable:
                    message = "The last upgrade of the repository did not finish. Restore the repository from a backup and upgrade it again.";
                    break;
                default:
                    message = "The repository's version could not be read. It is not a repository this program supports.";
                    break;
            }
            if (!withoutMessages)
                CustomMessageBoxForm.Show(message, "Repository version", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>The latest row of the version table, or null when there is none.</summary>
        public static RepositoryVesion GetRepositoryVersion(string connectionString)
        {
            const string sql =
                "SELECT \"version\", \"update\", stable FROM \"version\" " +
                "ORDER BY \"version\" DESC, \"update\" DESC, \"release\" DESC OFFSET 0 ROWS FETCH NEXT 1 ROWS ONLY";
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (var command = new SqlCommand(sql, connection))
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                        return null;
                    return new RepositoryVesion(Convert.ToInt32(reader["version"]),
                        reader["update"] is DBNull ? 0 : Convert.ToInt32(reader["update"]),
                        reader["stable"] is DBNull || Convert.ToBoolean(reader["stable"]));
                }
            }
        }
        #endregion

        private static object Scalar(string connectionString, string sql, params (string Name, object Value)[] parameters)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (var command = new SqlCommand(sql, connection))
                {
                    foreach (var parameter in parameters)
                        command.Parameters.AddWithValue(parameter.Name, parameter.Value ?? DBNull.Value);
                    return command.ExecuteScalar();
                }
            }
        }

        /// <summary>SQL Server's 1 (and PostgreSQL's true) answers; NULL (unknown role or login) is no.</summary>
        private static bool IsOne(object value)
        {
            return value != null && !(value is DBNull) && Convert.ToInt32(value) == 1;
        }
    }
}
