/*
 * Administers a SQL Server license repository: it builds connection strings, creates server logins
 * and database users with a matching row in the licenses table, updates or deletes those rows, and
 * checks that a database has the expected schema. Each method that touches the database opens its
 * own SqlConnection, and the LicenseHelper calls inside receive the same connection string rather
 * than the open connection. Most failures are shown in a CustomMessageBoxForm and reported as
 * false. Errors from opening a connection or from LicenseHelper checks made outside the try blocks
 * propagate to the caller. EscapeIdentifier and EscapeLiteral prepare names and passwords for the
 * CREATE LOGIN, CREATE USER and USE statements, which cannot take parameters.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using Brivitro.LicenseHelperLibrary;
using Brivitro.CustomMessageBox;
using System.Reflection;

namespace Brivitro.AdministratorConsole.Helpers
{
    public class DatabaseHelper
    {
        /// <summary>
        /// Builds the connection string for the target server and database. When domainUser is
        /// true, Windows integrated security is used and login and password are ignored; otherwise
        /// SQL authentication uses the given credentials.
        /// </summary>
        public static string GetConnectionString(string server, string database, string login, string password, bool domainUser)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            // The executing assembly's name is sent as the application name, which lets the server
            // tell these sessions apart from other clients.
            builder.ApplicationName = Assembly.GetExecutingAssembly().GetName().Name;
            builder.DataSource = server;
            builder.InitialCatalog = database;

            if (domainUser)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = login;
                builder.Password = password;
            }
            return builder.ConnectionString;
        }

        /// <summary>
        /// Adds or updates license to DB
        /// </summary>
        /// <param name="connectionString">The database's connection String</param>
        /// <param name="databaseName">The database name</param>
        /// <param name="license">The license being added/updated</param>
        /// <param name="key">The license's key</param>
        /// <param name="maxLicenseCount">Maximum number of licences in the database</param>
        /// <returns>True if successful</returns>
        public static bool UpdateLicenseInDatabase(string connectionString, string databaseName, LicenseDB license, string key, int maxLicenseCount)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // An inactive license is represented by the absence of a licenses row, so any
                // existing row for the login is deleted. The result of RemoveUserFromDatabase is
                // not consulted, so true is returned either way.
                if (!license.IsActive)
                {     
                    if (LicenseHelper.CheckIfUserHasLicense(connectionString, license.Login, databaseName))
                    {
                         DatabaseHelper.RemoveUserFromDatabase(connectionString, license.Login);
                    }
                    return true;
                }

                // Code is read only after SetUserId has been called with the row's id, in both the
                // insert branch and the update branch.
                LicenseKey licKey = new LicenseKey(key);
                // A row is inserted only when the login has none and the key's current count is
                // below maxLicenseCount. For example, with a limit of 5 and 5 already counted, the
                // update branch runs instead; since no row matches that login, the update affects
                // nothing and the method shows an error and returns false.
                if (!LicenseHelper.CheckIfUserHasLicense(connectionString, license.Login, databaseName) && LicenseHelper.GetLicensesCount(connectionString, databaseName, key) < maxLicenseCount)
                {
                    // A negative id is treated as failure and returns false without a message of
                    // its own.
                    int userID = LicenseHelper.GetNextLicenseId(connectionString, databaseName);
                    if (userID < 0)
                        return false;
                    licKey.SetUserId(userID);
                    try
                    {
                        using (SqlCommand command = new SqlCommand(@"insert into licenses([login], user_name, [key]) values(
                                                @login, @name, @key)", connection))
                        {
                            command.Parameters.AddWithValue("@login", license.Login);
                            command.Parameters.AddWithValue("@name", license.Name);
                            // License types containing "free" in any letter case store the key
                            // argument as passed. Other types store the code read after SetUserId.
                            command.Parameters.AddWithValue("@key", license.LicenseType.ToLower().Contains("free") ? key : licKey.Code);

                            if (command.ExecuteNonQuery() < 1)
                            {
                                CustomMessageBoxForm.Show("Unable to insert user", "Error");
                                return false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CustomMessageBoxForm.ShowException(ex, "Unable to insert user");
                        return false;
                    }
                }
                else
                {
                    try
                    {
                        // The id already held by this login's row is reused, so the rebuilt code
                        // carries the same id as before.
                        int userID = LicenseHelper.GetLicenseIdForLogin(connectionString, license.Login);
                        if (userID < 0)
                            return false;
                        licKey.SetUserId(userID);

                        using (SqlCommand command = new SqlCommand(@"
                                update licenses set
                                    [key] = @key,
                                    user_name = @userName,
                                    host = @host,
                                    host2 = @host2,
                                    host1_last_login = @host1LastLogin,
                                    host2_last_login = @host2LastLogin
                                where [login] = @login", connection))
                        {
                            // In the free case this branch keeps the key already on the license
                            // object, not the key argument that the insert branch uses.
                            command.Parameters.AddWithValue("@key", license.LicenseType.ToLower().Contains("free") ? license.Key : licKey.Code);
                            command.Parameters.AddWithValue("@userName", license.Name);
                            // Null hosts and login times are sent as DBNull, because a null
                            // parameter value would leave the parameter unsupplied. Sending DBNull
                            // clears those columns instead.
                            command.Parameters.AddWithValue("@host", license.Host ?? (object)DBNull.Value);
                            command.Parameters.AddWithValue("@host2", license.Host2 ?? (object)DBNull.Value);
                            command.Parameters.AddWithValue("@host1LastLogin", license.Host1LastLogin ?? (object)DBNull.Value);
                            command.Parameters.AddWithValue("@host2LastLogin", license.Host2LastLogin ?? (object)DBNull.Value);
                            command.Parameters.AddWithValue("@login", license.Login);

                            if (command.ExecuteNonQuery() < 1)
                            {
                                CustomMessageBoxForm.Show("Unable to update license", "Error");
                                return false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CustomMessageBoxForm.ShowException(ex, "Unable to update license");
                        return false;
                    }

                }

            }
            return true;
        }

        /// <summary>
        /// Removes user from DB
        /// </summary>
        /// <param name="connectionString">The database's connection String</param>
        /// <param name="login">The login being removed</param>
        /// <returns>True if successful</returns>
        public static bool RemoveUserFromDatabase(string connectionString, string login)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    using (SqlCommand command = new SqlCommand(@"delete from licenses where [login] = @user", connection))
                    {
                        command.Parameters.AddWithValue("@user", login);
                        // Zero deleted rows, such as a login that had no license row, counts as
                        // failure. Every row with that login is removed.
                        if (command.ExecuteNonQuery() < 1)
                        {
                            CustomMessageBoxForm.Show("Unable to delete selected license", "Error");
                            return false;
                        }
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, "Unable to delete selected user");
                return false;
            }

        }

        /// <summary>
        /// Adds license to DB
        /// </summary>
        /// <param name="connectionString">The database's connection String</param>
        /// <param name="databaseName">The database name</param>
        /// <param name="license">The license being added</param>
        /// <returns>True if successful</returns>
        public static bool AddLicenseToDatabase(string connectionString, string databaseName, LicenseDB license)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // An existing user stops the method before any id is taken or any SQL is issued.
                if (LicenseHelper.CheckIfUserExists(connectionString, license.Login))
                {
                    CustomMessageBoxForm.Show(String.Format("User already exists"), "Error");
                    return false;
                }

                int userID = LicenseHelper.GetNextLicenseId(connectionString, databaseName);
                if (userID < 0)
                    return false;

                // The free key is stored unchanged. Any other key receives the new id before its
                // Code is captured into code.
                if (!license.LicenseKey.Code.Equals(LicenseHelper.FREE_KEY))
                    license.LicenseKey.SetUserId(userID);

                string code = license.LicenseKey.Code;

                // Login creation, user creation, role membership and the licenses insert share one
                // transaction, so a SqlException undoes them together. Only SqlException is
                // caught; any other exception disposes the uncommitted transaction, which rolls it
                // back, and then propagates.
                using (SqlTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {   
                        StringBuilder builder = new StringBuilder();
                        // Names are wrapped in brackets with ] doubled, so "a]b" becomes [a]]b].
                        // The password is placed in a quoted literal with ' doubled.
                        if (license.IsDomainUser)
                        {
                            builder.AppendFormat("use [master]; create login [{0}] from windows; ", EscapeIdentifier(license.Login));
                        }
                        else
                        {
                            // SQL logins have password expiry checks turned off and use the target
                            // database as their default.
                            builder.AppendFormat("use [master]; create login [{0}] with password='{1}', check_expiration = off, default_database=[{2}]", EscapeIdentifier(license.Login), EscapeLiteral(license.Pass), EscapeIdentifier(databaseName));     
                        }
                        // USE changes the connection's database for the rest of the session, so
                        // the later licenses insert, run on this same connection, targets
                        // databaseName.
                        builder.AppendFormat(@"
                                                        use [{0}];
                                                        create user [{1}] for login [{1}];", EscapeIdentifier(databaseName), EscapeIdentifier(license.Login));
                        if (license.IsActive)
                        {
                            // Only active licenses are added to the 'users' role. The member name
                            // here is a string literal, so it is quote-escaped rather than
                            // bracketed.
                            builder.AppendFormat(@"exec sp_addrolemember @rolename = 'users', @membername = '{0}';", EscapeLiteral(license.Login));
                        }    
                        
                        using (SqlCommand command = new SqlCommand(builder.ToString(), connection))
                        {
                             command.Transaction = transaction;
                             command.ExecuteNonQuery();
                        }
                        // Inactive licenses get a login and a database user but no licenses row,
                        // which matches how UpdateLicenseInDatabase treats inactivity.
                        if (license.IsActive)
                        {
                            using (SqlCommand command = new SqlCommand(
                                "insert into licenses([login], user_name, [key]) values(@login, @name, @key)", connection))
                            {
                                command.Parameters.AddWithValue("@login", license.Login);
                                command.Parameters.AddWithValue("@name", license.Name);
                                command.Parameters.AddWithValue("@key", code);
                                command.Transaction = transaction;
                                if (command.ExecuteNonQuery() < 1)
                                {
                                    CustomMessageBoxForm.Show("Unable to insert user", "Error");
                                    // Returning here skips Commit, so disposing the transaction
                                    // rolls back the login and user created above.
                                    return false;
                                }
                            }
                        }
                        transaction.Commit();
                    }
                    catch (SqlException ex)
                    {
                        transaction.Rollback();
                        CustomMessageBoxForm.ShowException(ex, "Unable to insert user");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks if given database is a Brivitro repository
        /// </summary>
        /// <param name="connectionString">The database's connection String</param>
        /// <param name="database">The database name</param>
        /// <returns>True if the database is a Brivitro repository</returns>
        public static bool CheckIfRepositoryIsValid(string connectionString, string database)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // The SELECT has no FROM clause, so it yields 1 when db_id finds the named
                // database and 0 otherwise.
                using (SqlCommand command = new SqlCommand(@"select count(*) where db_id(@database) is not null", connection))
                {
                    command.Parameters.AddWithValue("@database", database ?? (object)DBNull.Value);
                    if ((int)command.ExecuteScalar() <= 0)
                        return false;
                }
                // COL_LENGTH returns NULL for a missing table or column, and count of NULL is 0,
                // so each term is 1 or 0. A total of 6 means all six columns exist; for example, a
                // licenses table without host gives 5 and the method returns false.
                using (SqlCommand command = new SqlCommand(String.Format(@"use [{0}];", EscapeIdentifier(database)) + "select(" +
                                                                            "count(COL_LENGTH('licenses','login')) +" +
                                                                            "count(COL_LENGTH('licenses','user_name')) +" +
                                                                            "count(COL_LENGTH('licenses','host')) +" +
                                                                            "count(COL_LENGTH('databases','title')) +" +
                                                                            "count(COL_LENGTH('databases','type')) +" +
                                                                            "count(COL_LENGTH('databases','name')))", connection))
                {
                    return (int)command.ExecuteScalar() == 6;
                }
            }
        }

        /// <summary>
        /// Doubles closing brackets so the name stays a single bracketed identifier. Null passes
        /// through unchanged.
        /// </summary>
        private static string EscapeIdentifier(string name)
        {
            return name == null ? null : name.Replace("]", "]]");
        }

        /// <summary>
        /// Doubles single quotes for use inside a '...' literal, so it's becomes it''s. Null passes
        /// through unchanged.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
