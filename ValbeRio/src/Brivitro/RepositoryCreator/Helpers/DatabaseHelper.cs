/*
 * Gives the Repository Creator's forms the SQL Server checks and changes they need to create a
 * repository. The class tests a connection and a login's sysadmin role, tells whether the target
 * database is missing, empty or already a repository, and reads its version, licence count, mapped
 * users and other sessions. It can also drop the database, change a login's password, and add,
 * update or remove rows in the repository's licenses table. The class keeps no state between
 * calls, so they can run in any order. Most methods catch failures, show a message box and return
 * a sentinel, but IsDatabaseEmpty, GetRepositoryVersion, GetUserForLogin and CheckIfUserExists let
 * exceptions reach their callers, and DropDatabase fails silently.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using Brivitro.CustomMessageBox;
using Brivitro.LicenseHelperLibrary;
using Brivitro.LicenseHelperLibrary.License;
using Brivitro.LicenseHelperLibrary.Repository;
using Brivitro.RepositoryCreator.Data;
using Brivitro.RepositoryCreator.Forms;

namespace Brivitro.RepositoryCreator.Helpers
{
    /// <summary>
    /// The Repository Creator's queries against SQL Server (System.Data.SqlClient). Every method opens
    /// its own connection; failures are shown in a message box and reported through the return value.
    /// Values go in as parameters; names that T-SQL can't take as parameters (logins in DDL, database
    /// names in USE) are quoted on the server with QUOTENAME or escaped for [ ] brackets.
    /// </summary>
    public static class DatabaseHelper
    {
        /// <summary>
        /// Opens and closes a connection. With showMessage, a failure shows the connection message.
        /// </summary>
        public static bool TryConnection(string connectionString, bool showMessage)
        {
            // The SqlConnection constructor is inside the try, so a malformed connection string
            // (an ArgumentException) is reported the same way as an unreachable server.
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    // Opening is the whole test; disposing the connection right away closes it
                    // again.
                    connection.Open();
                }
                return true;
            }
            catch (Exception ex)
            {
                // With showMessage false the caller can probe a connection quietly and act only on
                // the returned bool.
                if (showMessage)
                {
                    CustomMessageBoxForm.Show("Unable to connect to the server. Please check the host name, the login and the password.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
                }
                return false;
            }
        }

        /// <summary>
        /// True when the login holds the server's sysadmin role, which creating a repository needs.
        /// </summary>
        public static bool IsUserAdmin(string connectionString, string login)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                using (SqlCommand command = new SqlCommand("SELECT IS_SRVROLEMEMBER('sysadmin', @login)", connection))
                {
                    connection.Open();
                    // A null login is sent as an empty string, so the parameter always has a
                    // value.
                    command.Parameters.AddWithValue("@login", login ?? string.Empty);
                    object result = command.ExecuteScalar();
                    // IS_SRVROLEMEMBER returns 1, 0 or NULL (for example for an unknown login),
                    // and only exactly 1 counts as sysadmin.
                    if (result != null && result != DBNull.Value && Convert.ToInt32(result) == 1)
                    {
                        return true;
                    }
                }
                // Reached whenever the result was not 1, so this message covers both a login
                // without the role and an unknown login.
                CustomMessageBoxForm.Show(string.Format("Login {0} has no sysadmin role. To create new repository please use account with sysadmin role.", login),
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, "Unable to check the login's server roles");
                return false;
            }
        }

        /// <summary>
        /// NotExists when there is no such database, ExistsEmpty when it has no tables, Exists when it
        /// holds a repository (its version table); Error for another database or a failed query.
        /// </summary>
        public static RepositoryExistsStatusEnum CheckIfRepositoryExists(string connectionString, string database)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    // DB_ID returns NULL for an unknown name, and the CASE turns that into 0, so
                    // ExecuteScalar never returns DBNull here.
                    using (SqlCommand command = new SqlCommand("SELECT CASE WHEN DB_ID(@database) IS NULL THEN 0 ELSE 1 END", connection))
                    {
                        command.Parameters.AddWithValue("@database", database);
                        if (Convert.ToInt32(command.ExecuteScalar()) == 0)
                        {
                            return RepositoryExistsStatusEnum.NotExists;
                        }
                    }
                    // One scan of the database's INFORMATION_SCHEMA.TABLES yields both counts. For
                    // example, 12 tables including one named version gives (12, 1) and Exists,
                    // while 5 tables without one gives (5, 0) and falls through to the error
                    // below.
                    using (SqlCommand command = new SqlCommand(string.Format(
                        "SELECT COUNT(*), SUM(CASE WHEN TABLE_NAME = 'version' THEN 1 ELSE 0 END) FROM [{0}].INFORMATION_SCHEMA.TABLES",
                        MainForm.EscapeIdentifier(database)), connection))
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // An aggregate query without GROUP BY always returns exactly one row, so
                        // the result of Read is not checked.
                        reader.Read();
                        int tables = reader.GetInt32(0);
                        // With no tables, SUM over zero rows is NULL rather than 0, which is why
                        // column 1 is checked with IsDBNull.
                        int versionTables = reader.IsDBNull(1) ? 0 : reader.GetInt32(1);
                        // The empty check comes first because an empty database cannot hold a
                        // version table, and ExistsEmpty lets the caller reuse that database.
                        if (tables == 0)
                        {
                            return RepositoryExistsStatusEnum.ExistsEmpty;
                        }
                        if (versionTables > 0)
                        {
                            return RepositoryExistsStatusEnum.Exists;
                        }
                    }
                }
                // Only reached when the database has tables but none of them is named version.
                CustomMessageBoxForm.Show(string.Format("Database {0} already exists and is not a Brivitro repository.", database),
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return RepositoryExistsStatusEnum.Error;
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, "Unable to check if repository exists");
                return RepositoryExistsStatusEnum.Error;
            }
        }

        /// <summary>
        /// The server's product version, e.g. "11.0.2100.60"; null when it can't be read.
        /// </summary>
        public static string GetSQLServerProductVersion(string connectionString)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                using (SqlCommand command = new SqlCommand("SELECT CAST(SERVERPROPERTY('ProductVersion') AS nvarchar(128))", connection))
                {
                    connection.Open();
                    // The CAST makes the scalar come back as text; any other type, or a null,
                    // makes `as string` give null.
                    return command.ExecuteScalar() as string;
                }
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, "Unable to read the SQL Server version");
                return null;
            }
        }

        /// <summary>
        /// True when the database has no tables.
        /// </summary>
        public static bool IsDatabaseEmpty(string connectionString, string database)
        {
            // There is no try block here, so a missing database or a failed connection throws to
            // the caller.
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(string.Format("SELECT COUNT(*) FROM [{0}].INFORMATION_SCHEMA.TABLES", MainForm.EscapeIdentifier(database)), connection))
            {
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar()) == 0;
            }
        }

        /// <summary>
        /// Drops the database (closing other sessions first). Runs on the script worker's thread, so
        /// it shows nothing and returns false on failure.
        /// </summary>
        public static bool DropDatabase(string connectionString, string database)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                using (SqlCommand command = new SqlCommand(
                    "USE [master]; DECLARE @sql nvarchar(max) = N'ALTER DATABASE ' + QUOTENAME(@database) + N' SET SINGLE_USER WITH ROLLBACK IMMEDIATE; DROP DATABASE ' + QUOTENAME(@database); EXEC sp_executesql @sql;",
                    connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@database", database);
                    command.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception)
            {
                // The exception is discarded, so the caller learns only that the drop did not
                // happen, not why.
                return false;
            }
        }

        /// <summary>
        /// The repository's newest version row (version, update); the connection string names the
        /// repository database.
        /// </summary>
        public static RepositoryVersion GetRepositoryVersion(string connectionString)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(
                "SELECT TOP 1 [version], [update] FROM [version] ORDER BY [version] DESC, CAST([update] AS int) DESC", connection))
            {
                connection.Open();
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        // A version table with no rows reads as version 0, update 0 instead of
                        // failing.
                        return new RepositoryVersion() { Version = 0, Update = 0 };
                    }
                    // Convert.ToInt32 accepts an int or numeric text in either column, and throws
                    // to the caller on anything else.
                    return new RepositoryVersion()
                    {
                        Version = Convert.ToInt32(reader[0]),
                        Update = Convert.ToInt32(reader[1])
                    };
                }
            }
        }

        /// <summary>
        /// Number of users with a licence in the repository; -1 when it can't be read.
        /// </summary>
        public static int GetUsersCount(string connectionString, string database)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                using (SqlCommand command = new SqlCommand(string.Format("SELECT COUNT(*) FROM [{0}].[dbo].[licenses]", MainForm.EscapeIdentifier(database)), connection))
                {
                    connection.Open();
                    return Convert.ToInt32(command.ExecuteScalar());
                }
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, "Unable to read repository users");
                return -1;
            }
        }

        /// <summary>
        /// The database user mapped to the server login, or null when there is none.
        /// </summary>
        public static string GetUserForLogin(string connectionString, string login, string database)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(string.Format(
                "SELECT dp.name FROM [{0}].sys.database_principals dp JOIN sys.server_principals sp ON dp.sid = sp.sid WHERE sp.name = @login",
                MainForm.EscapeIdentifier(database)), connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@login", login);
                // ExecuteScalar returns the first row's name, or null when no database user is
                // mapped to the login.
                return command.ExecuteScalar() as string;
            }
        }

        /// <summary>
        /// True when the database has a user (principal) of that name.
        /// </summary>
        public static bool CheckIfUserExists(string connectionString, string user, string database)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(string.Format(
                "SELECT COUNT(*) FROM [{0}].sys.database_principals WHERE name = @user", MainForm.EscapeIdentifier(database)), connection))
            {
                connection.Open();
                // AddWithValue with a C# null would leave the parameter without a value and the
                // command would fail, so a null user is sent as DBNull; the equality test then
                // matches no row and the result is false.
                command.Parameters.AddWithValue("@user", (object)user ?? DBNull.Value);
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// Sets a new password for a SQL Server login.
        /// </summary>
        public static bool ChangeUserPassword(string connectionString, string login, string password)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                using (SqlCommand command = new SqlCommand(
                    "DECLARE @sql nvarchar(max) = N'ALTER LOGIN ' + QUOTENAME(@login) + N' WITH PASSWORD = ' + QUOTENAME(@password, ''''); EXEC sp_executesql @sql;",
                    connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@login", login);
                    // A null password is sent as an empty string.
                    command.Parameters.AddWithValue("@password", password ?? string.Empty);
                    command.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, "Unable to change password");
                return false;
            }
        }

        /// <summary>
        /// Gives the login the free licence: its licence row gets the free key, or a row is added.
        /// </summary>
        public static bool InsertFreeLicense(string connectionString, string database, string login, string name)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                using (SqlCommand command = new SqlCommand(string.Format(
                    @"USE [{0}];
                      UPDATE licenses SET [key] = @key, last_modification_date = GETDATE() WHERE [login] = @login;
                      IF @@ROWCOUNT = 0
                          INSERT INTO licenses([login], [name], [key], [guid], is_offline, deleted, creation_date, last_modification_date)
                          VALUES (@login, @name, @key, NEWID(), 0, 0, GETDATE(), GETDATE());",
                    MainForm.EscapeIdentifier(database)), connection))
                {
                    connection.Open();
                    // Every free licence stores the same LicenseHelper.FREE_KEY; no per-user id is
                    // written into it.
                    command.Parameters.AddWithValue("@key", LicenseHelper.FREE_KEY);
                    command.Parameters.AddWithValue("@login", login);
                    // The name may be null and is then stored as SQL NULL.
                    command.Parameters.AddWithValue("@name", (object)name ?? DBNull.Value);
                    command.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, "Unable to set free license");
                return false;
            }
        }

        /// <summary>
        /// Adds the licence row of a new user. A bought key carries the new row's user id; the free
        /// key is shared and stored as it is.
        /// </summary>
        public static bool InsertLicenseKey(string connectionString, string database, LicenseDB license)
        {
            try
            {
                // The free key, or a licence without a LicenseKey object, is stored exactly as
                // given. A null Key throws here and ends in the exception message below.
                string code = license.Key;
                if (!license.Key.Equals(LicenseHelper.FREE_KEY) && license.LicenseKey != null)
                {
                    // The id is fetched before the INSERT so the bought key's code can carry the
                    // id of the row being added. A negative id means the lookup failed; this
                    // method shows nothing of its own and returns false.
                    int userId = LicenseHelper.GetNextLicenseId(connectionString, database);
                    if (userId < 0)
                        return false;
                    license.LicenseKey.SetUserId(userId);
                    code = license.LicenseKey.Code;
                }
                using (SqlConnection connection = new SqlConnection(connectionString))
                using (SqlCommand command = new SqlCommand(string.Format(
                    @"USE [{0}];
                      INSERT INTO licenses([login], [name], [key], [guid], is_offline, deleted, creation_date, last_modification_date)
                      VALUES (@login, @name, @key, NEWID(), 0, 0, GETDATE(), GETDATE());", MainForm.EscapeIdentifier(database)), connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@login", license.Login);
                    command.Parameters.AddWithValue("@name", (object)license.Name ?? DBNull.Value);
                    command.Parameters.AddWithValue("@key", code);
                    // An INSERT ... VALUES either adds one row or throws, so this check is a last
                    // guard rather than the usual failure path.
                    if (command.ExecuteNonQuery() < 1)
                    {
                        CustomMessageBoxForm.Show("Unable to insert license", "Error");
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, "Unable to insert license");
                return false;
            }
        }

        /// <summary>
        /// Writes the user's licence row (key, name). The repository's licences table (EF Core model)
        /// keeps no host bindings, so the licence's hosts are not stored. A deactivated licence gives
        /// up its row. A bought key keeps the user id stored for the login;
        /// the free key is shared and stored as it is. maxLicenseCount is not read here: the row
        /// exists already (the caller found it).
        /// </summary>
        public static bool UpdateLicenseInDatabase(string connectionString, string databaseName, LicenseDB license, string key, int maxLicenseCount)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    // A deactivated licence deletes every row for the login and returns true, even
                    // if no row matched.
                    if (!license.IsActive)
                    {
                        using (SqlCommand command = new SqlCommand(string.Format("USE [{0}]; DELETE FROM licenses WHERE [login] = @login;", MainForm.EscapeIdentifier(databaseName)), connection))
                        {
                            command.Parameters.AddWithValue("@login", license.Login);
                            command.ExecuteNonQuery();
                        }
                        return true;
                    }

                    string code = key;
                    // Only a bought key is rebuilt; the free key is written unchanged.
                    if (!key.Equals(LicenseHelper.FREE_KEY))
                    {
                        // The user id already recorded for the login is written into a fresh
                        // LicenseKey parsed from the key string, so the stored code stays tied to
                        // that user. A negative id returns false without a message.
                        int userId = LicenseHelper.GetLicenseIdForLogin(connectionString, license.Login);
                        if (userId < 0)
                            return false;
                        LicenseKey licenseKey = new LicenseKey(key);
                        licenseKey.SetUserId(userId);
                        code = licenseKey.Code;
                    }
                    using (SqlCommand command = new SqlCommand(string.Format(
                        @"USE [{0}];
                          UPDATE licenses SET [key] = @key, [name] = @userName, last_modification_date = GETDATE()
                          WHERE [login] = @login;", MainForm.EscapeIdentifier(databaseName)), connection))
                    {
                        command.Parameters.AddWithValue("@key", code);
                        command.Parameters.AddWithValue("@userName", (object)license.Name ?? DBNull.Value);
                        command.Parameters.AddWithValue("@login", license.Login);
                        // No row for the login means nothing was updated, and this is reported as
                        // a failure.
                        if (command.ExecuteNonQuery() < 1)
                        {
                            CustomMessageBoxForm.Show("Unable to update license", "Error");
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, "Unable to update license");
                return false;
            }
        }

        /// <summary>
        /// Other sessions connected to the repository database (this program's own excluded), so
        /// that the upgrade page can ask to close them.
        /// </summary>
        public static List<ConnectedUser> GetConnectedUsers(string connectionString, string database, string dataSource, string applicationName)
        {
            // The list is created before the try, so callers get a list even after an error:
            // empty, or holding the rows read before the failure.
            List<ConnectedUser> users = new List<ConnectedUser>();
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                using (SqlCommand command = new SqlCommand(
                    @"SELECT host_name, login_name, program_name FROM sys.dm_exec_sessions
                      WHERE database_id = DB_ID(@database) AND session_id <> @@SPID AND COALESCE(program_name, '') <> @application
                      ORDER BY host_name, login_name", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@database", database);
                    command.Parameters.AddWithValue("@application", applicationName ?? string.Empty);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            users.Add(new ConnectedUser()
                            {
                                Host = reader.IsDBNull(0) ? dataSource : reader.GetString(0),
                                Login = reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                                Application = reader.IsDBNull(2) ? string.Empty : reader.GetString(2)
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, "Unable to read connected users");
            }
            // After a failure the message has already been shown, and the caller still gets the
            // list collected so far.
            return users;
        }
    }
}
