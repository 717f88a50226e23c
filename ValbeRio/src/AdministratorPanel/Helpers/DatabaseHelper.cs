/*
 * Builds SQL Server connection strings and manages license rows, server logins and database users
 * for the panel's users. UpdateLicenseInDatabase inserts, rekeys or deletes a user's row in the
 * licenses table depending on whether the user is active, and calls RemoveUserFromDatabase for the
 * delete. AddLicenseToDatabase creates the login and database user, plus the license row for
 * active users, inside one transaction. CheckIfRepositoryIsValid confirms that a database exists
 * and has the expected licenses and databases columns. Failures are shown in a message box and
 * returned as false, and the LicenseHelper lookups receive the connection string rather than the
 * open connection.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using LicenseHelperLibrary;
using CustomMessageBox;

namespace AdministratorPanel.Helpers
{
    /// <summary>
    /// Stateless; every member is static.
    /// </summary>
    public class DatabaseHelper
    {
        /// <summary>
        /// For LocalDB the database argument is treated as a database file to attach; otherwise it
        /// is a catalog name. With domainUser the login and password are ignored and Windows
        /// integrated security is used.
        /// </summary>
        public static string GetConnectionString(string server, string database, string login, string password, bool domainUser)
        {
            // string.Contains is case-sensitive, so only these exact spellings select file
            // attachment.
            bool isLocalDb = server.Contains("(localdb)") || server.Contains("LOCALDB#");

            var builder = new SqlConnectionStringBuilder();
            // Tags the connection with the executing assembly's name, so server-side session
            // listings show which program opened it.
            builder.ApplicationName = Assembly.GetExecutingAssembly().GetName().Name;

            builder.DataSource = server;
            if(isLocalDb) 
            {
                builder.AttachDBFilename = database;
            }
            else
            {
                builder.InitialCatalog = database;
            }

            if(domainUser)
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
        /// Brings the licenses table in line with the given license. An active user without a row
        /// gets a new row while the count for this key is below maxLicenseCount. An active user who
        /// already has a row, or who arrives once capacity is reached, goes to the update branch
        /// keyed on login. An inactive user's row is deleted if present. Returns true when nothing
        /// failed, including when an inactive user had no row.
        /// </summary>
        public static bool UpdateLicenseInDatabase(string connectionString, string databaseName, LicenseDB license, string key, int maxLicenseCount)
        {
            using(SqlConnection conn = new SqlConnection(connectionString))
            {
                // Open is outside any try, so a connection failure propagates to the caller
                // instead of returning false.
                conn.Open();

                //user is active, add to db
                if(license.IsActive)
                {
                    var licKey = new LicenseKey(key);
                    //user doesn't have license yet and there is space to add one more
                    if(!LicenseHelper.CheckIfUserHasLicense(connectionString, license.Login, databaseName)
                        && LicenseHelper.GetLicensesCount(connectionString, databaseName, key) < maxLicenseCount)
                    {
                        //get next license id
                        int lastLicenseId = LicenseHelper.GetNextLicenseId(connectionString, databaseName);
                        // Negative ids are treated as failure, and the method returns false with
                        // no row written.
                        if(lastLicenseId < 0)
                            return false;

                        //create new license for the user
                        licKey.SetUserId(lastLicenseId);                            
                        var certKey = licKey.Code;
                        try
                        {
                            using(SqlCommand c = new SqlCommand(
                                @"insert into licenses([login], user_name, [key]) values(
                                                @login, @name, @key)", conn))
                            {
                                c.Parameters.AddWithValue("@login", license.Login);
                                c.Parameters.AddWithValue("@name", license.Name);
                                // License types whose lowercased name contains "free" store the
                                // caller's key unchanged, while other types store the code read
                                // after SetUserId. For example, "Free Trial" keeps key and "Pro"
                                // stores certKey.
                                c.Parameters.AddWithValue("@key", license.LicenseType.ToLower().Contains("free") ? key : certKey);
                                // Zero affected rows is reported the same way as an exception.
                                if(c.ExecuteNonQuery() < 1)
                                {
                                    CustomMessageBoxForm.Show("Unable to insert user", "Error");
                                    return false;
                                }
                            }
                        }
                        catch(Exception e)
                        {
                            CustomMessageBoxForm.ShowException(e, "Unable to insert user", "Error");
                            return false;
                        }
                    }
                    //otherwise update the existing license
                    else
                    {
                        try
                        {
                            //find user to update
                            var prevUserId = LicenseHelper.GetLicenseIdForLogin(connectionString, license.Login); //userId stored in db
                            // The existing row's id is reused, so the regenerated code is bound to
                            // the same user id as before.
                            if(prevUserId < 0)
                                return false;

                            //set userId and generate new key
                            licKey.SetUserId(prevUserId);
                            var certKey = licKey.Code;

                            using(SqlCommand c = new SqlCommand(
                                @"
                                update licenses set
                                    [key] = @key,
                                    user_name = @userName,
                                    host = @host,
                                    host2 = @host2,
                                    host1_last_login = @host1LastLogin,
                                    host2_last_login = @host2LastLogin
                                where [login] = @login", conn))
                            {
                                // Free types keep the key already on the license object, not the
                                // key argument used by the insert branch. Other types get the code
                                // regenerated for the existing id.
                                c.Parameters.AddWithValue("@key", license.LicenseType.ToLower().Contains("free") ? license.Key : certKey);
                                c.Parameters.AddWithValue("@userName", license.Name);
                                // Null values must become DBNull.Value, because a parameter whose
                                // value is C# null counts as not supplied and the command fails.
                                c.Parameters.AddWithValue("@host", (object)license.Host ?? DBNull.Value);
                                c.Parameters.AddWithValue("@host2", (object)license.Host2 ?? DBNull.Value);
                                c.Parameters.AddWithValue("@host1LastLogin", (object)license.Host1LastLogin ?? DBNull.Value);
                                c.Parameters.AddWithValue("@host2LastLogin", (object)license.Host2LastLogin ?? DBNull.Value);
                                c.Parameters.AddWithValue("@login", license.Login);
                                // A login with no matching row affects zero rows, which is
                                // reported as failure.
                                if(c.ExecuteNonQuery() < 1)
                                {
                                    CustomMessageBoxForm.Show("Unable to update license", "Error");
                                    return false;
                                }
                            }
                        }
                        catch(Exception e)
                        {
                            CustomMessageBoxForm.ShowException(e, "Unable to update license", "Error");
                            return false;
                        }
                    } 
                }
                     
                //user is not active, remove from db
                else
                {
                    //user without license - no need to remove
                    if(LicenseHelper.CheckIfUserHasLicense(connectionString, license.Login, databaseName))
                    {
                        // RemoveUserFromDatabase shows its own error messages; here only its
                        // result is passed on.
                        if(!RemoveUserFromDatabase(connectionString, license.Login))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Deletes every licenses row for the login on its own connection. Returns false after
        /// showing a message when no row matched or anything throws; Open is inside the try, so
        /// connection errors are caught too.
        /// </summary>
        public static bool RemoveUserFromDatabase(string connectionString, string login)
        {
            try
            {
                using(SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    using(SqlCommand c = new SqlCommand(
                        @"delete from licenses where [login] = @user", conn))
                    {
                        c.Parameters.AddWithValue("@user", login);
                        if(c.ExecuteNonQuery() < 1)
                        {
                            CustomMessageBoxForm.Show("Unable to delete selected license", "Error");
                            return false;
                        }
                    }
                }
            }
            catch(Exception e)
            {
                CustomMessageBoxForm.ShowException(e, "Unable to delete selected user", "Error");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates a server login, a database user and, for active licenses, a license row. Stops
        /// early if the login already exists. Only SqlException is caught, and it triggers Rollback
        /// before returning false; other exceptions propagate.
        /// </summary>
        public static bool AddLicenseToDatabase(string connectionString, string databaseName, LicenseDB license)
        {
            using(SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();

                //check if user exists
                if(LicenseHelper.CheckIfUserExists(connectionString, license.Login))
                {
                    CustomMessageBoxForm.Show("User already exists", "Error");
                    return false;
                }

                // The next id is fetched before the transaction starts, so a negative result
                // aborts before any login is created.
                int lastLicenseId = LicenseHelper.GetNextLicenseId(connectionString, databaseName);
                if(lastLicenseId < 0)
                    return false;

                // Every key whose code differs from this fixed string is bound to the new id; a
                // key with exactly this code is stored unchanged.
                if(!license.LicenseKey.Code.Equals("HNGGCOOAAJGJOBHDOEBILCJOFGEMJGMDFBPHLGPDHOINBFBCOAFDINOEDJOMNHFICFPILFMMEKFJCHIIDKEEKMEMAEENGLLOMMCJGPAOMFKCICLOGHPMKICFHIMDFCNEAFAPPNGCPINEFDCAHJMNNDECFNDMPBPFLOALBONBCECBGHMOCIOMECCJMBPHHDGJBNGBMNOAIFOIKIIGHNMDMCFJGBMLHJCBNKIFGFICHBNBAFONNDCILNKNHLAANFEP"))
                    license.LicenseKey.SetUserId(lastLicenseId);
                string key = license.LicenseKey.Code;

                using(SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        var userQuery = new System.Text.StringBuilder();
                        // CREATE LOGIN and CREATE USER names cannot be passed as parameters, so
                        // names are bracket-quoted with ] doubled and the password is a quoted
                        // literal with ' doubled. Domain users get a Windows login with no
                        // password.
                        if(license.IsDomainUser)
                            userQuery.AppendFormat(@"use [master]; create login [{0}] from windows; ", EscapeIdentifier(license.Login));
                        else
                            userQuery.AppendFormat(
                                @"use [master]; create login [{0}] with password='{1}', check_expiration = off, default_database=[{2}]", EscapeIdentifier(license.Login), EscapeLiteral(license.Pass), EscapeIdentifier(databaseName));

                        // Switches to the target database so the user is created there, with the
                        // same name as its login.
                        userQuery.AppendFormat(@"
                                                        use [{0}];
                                                        create user [{1}] for login [{1}];", EscapeIdentifier(databaseName), EscapeIdentifier(license.Login));

                        // Only active licenses join the 'users' role. The member name is a string
                        // literal here, so it is escaped as a literal rather than an identifier.
                        if(license.IsActive)
                            userQuery.AppendFormat(@"exec sp_addrolemember @rolename = 'users', @membername = '{0}';", EscapeLiteral(license.Login));

                        using(SqlCommand c = new SqlCommand(userQuery.ToString(), conn))
                        {
                            // A command on a connection with a pending local transaction must be
                            // enlisted in it, or ExecuteNonQuery throws.
                            c.Transaction = trans;
                            c.ExecuteNonQuery();
                        }
     
                        if(license.IsActive)
                        {
                            using(SqlCommand c = new SqlCommand(
                                @"insert into licenses([login], user_name, [key]) values(@login, @name, @key)", conn))
                            {
                                c.Parameters.AddWithValue("@login", license.Login);
                                c.Parameters.AddWithValue("@name", license.Name);
                                c.Parameters.AddWithValue("@key", key);
                                c.Transaction = trans;
                                // Returning here skips Commit, and disposing an uncommitted
                                // SqlTransaction rolls it back.
                                if(c.ExecuteNonQuery() < 1)
                                {
                                    CustomMessageBoxForm.Show("Unable to insert user", "Error");
                                    return false;
                                }
                            }

                        }
                        trans.Commit();
                    }
                    catch(SqlException se)
                    {
                        trans.Rollback();
                        CustomMessageBoxForm.ShowException(se, "Unable to insert user", "Error");
                        return false;
                    }
                }

            }
            return true;
        }

        /// <summary>
        /// Returns true only when the database exists and its licenses and databases tables have
        /// all six listed columns. Opening the connection is not guarded, so connection errors
        /// reach the caller.
        /// </summary>
        public static bool CheckIfRepositoryIsValid(string connectionString, string database)
        {
            using(var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // With no FROM clause the select yields one row, so the count is 1 when db_id
                // finds the database and 0 otherwise; an unknown name gives 0 and returns false. A
                // null database is sent as an empty string.
                string checkDatabase = @"select count(*) where db_id(@database) is not null";

                using(SqlCommand databaseCommand = new SqlCommand(checkDatabase, connection))
                {
                    databaseCommand.Parameters.AddWithValue("@database", database ?? string.Empty);
                    if(((int)databaseCommand.ExecuteScalar()) < 1)
                        return false;
                }

                // COL_LENGTH returns NULL for a missing column or table, and count of NULL is 0,
                // so each existing column adds 1. With all six present the sum is 6; with one
                // missing it is 5 and the check fails. USE cannot take a parameter, so the name is
                // escaped into the text.
                string checkSchema = $@"use [{EscapeIdentifier(database)}];" +
                                                    @"select(" +
                                                        @"count(COL_LENGTH('licenses','login')) +" +
                                                        @"count(COL_LENGTH('licenses','user_name')) +" +
                                                        @"count(COL_LENGTH('licenses','host')) +" +
                                                        @"count(COL_LENGTH('databases','title')) +" +
                                                        @"count(COL_LENGTH('databases','type')) +" +
                                                        @"count(COL_LENGTH('databases','name'))" +
                                                    @")";

                using(SqlCommand schemaCommand = new SqlCommand(checkSchema, connection))
                    return ((int)schemaCommand.ExecuteScalar()) == 6;
            }
        }

        /// <summary>
        /// Doubles closing brackets so a name stays inside [ ] quoting; null passes through as
        /// null.
        /// </summary>
        private static string EscapeIdentifier(string name)
        {
            return name?.Replace("]", "]]");
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside a '...' SQL literal; null stays null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }
    }
}
