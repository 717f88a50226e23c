/*
 * Provisions and revokes database access for license users on SQL Server. AddLicenseToDatabase
 * first checks through LicenseHelper that the login is new and that a license id is available. It
 * then creates the server login, the database user and, for active licenses, the 'users' role
 * membership and the licenses row, all in one transaction. RemoveUserFromDatabase deletes the
 * license's user_connections rows and blanks its key. Both methods report failures in a message
 * box owned by the optional owner form.
 */
using Brivitro.AdministratorConsole.Tools.Exceptions;
using Brivitro.CustomMessageBox;
using Brivitro.LicenseHelperLibrary.Repository;
using Microsoft.Data.SqlClient;
using System;
using System.Text;
using System.Windows.Forms;

namespace Brivitro.AdministratorConsole.Tools
{
    public class DatabaseHelper
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL string literal; for
        /// example O'Neil becomes O''Neil. Null is returned as null.
        /// </summary>
        public static string EscapeInvalidCharacters(string input)
        {
            if (input == null)
                return null;

            return input.Replace("'", "''");
        }

        /// <summary>
        /// Doubles each closing bracket so the value can sit inside a [...] identifier; for example
        /// ab]c becomes ab]]c, written as [ab]]c]. Null is returned as null.
        /// </summary>
        private static string EscapeIdentifier(string input)
        {
            if (input == null)
                return null;

            return input.Replace("]", "]]");
        }

        public static bool RemoveUserFromDatabase(string connectionString, string login, Form owner = null)
        {
            try
            {
                using (var conn = new SqlConnection(connectionString))
                {
                    conn.Open();

                    // With no matching licenses row the subquery yields NULL, nothing matches and
                    // no rows are deleted. If several licenses rows share the login, the subquery
                    // raises an error, which the catch below reports.
                    using (var cmd = new SqlCommand(
                           "DELETE FROM [user_connections] " + Environment.NewLine +
                           "  WHERE [license_id] = " + Environment.NewLine +
                           "                       (" + Environment.NewLine +
                           "                        SELECT [license_id]" + Environment.NewLine +
                           "                          FROM [licenses]" + Environment.NewLine +
                           "                          WHERE [login] = @user" + Environment.NewLine +
                           "                       );",
                        conn))
                    {
                        cmd.Parameters.AddWithValue("@user", login);

                        cmd.ExecuteNonQuery();
                    }

                    // The licenses row is kept and only its key is set to an empty string. Zero
                    // affected rows means no license has this login, and that is reported as a
                    // failure.
                    using (var cmd = new SqlCommand(
                            "update [licenses] SET [key] = '' WHERE [login] = @user",
                            conn))
                    {
                        cmd.Parameters.AddWithValue("@user", login);

                        if (cmd.ExecuteNonQuery() < 1)
                        {
                            CustomMessageBoxForm.Show("Unable to delete selected license",
                                "Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                owner: owner);
                            return false;
                        }

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from opening the connection or from either statement ends here and
                // is shown with the repository type from GeneralExceptionHandling.
                CustomMessageBoxForm.ShowException(ex, "Unable to delete selected user",
                    GeneralExceptionHandling.repositoryType,
                    null, null, null, null, null, null,
                    "Error", null, owner);
                return false;
            }
        }

        public static bool AddLicenseToDatabase(string connectionString, string databaseName, RepositoryLicense license,
                                                Form owner = null)
        {
            // The connection is opened first because the transaction below is begun on it. The two
            // LicenseHelper checks receive the connection string, not this connection.
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();

                // checking if user has been already added
                if (LicenseHelper.CheckIfUserExists(connectionString, license.Login))
                {
                    CustomMessageBoxForm.Show("User already exists",
                        "Error", 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Error,
                        owner: owner);
                    return false;
                }

                // check if it is possible to add more users
                var result = LicenseHelper.GetNextLicenseId(connectionString, databaseName);
                // A negative id means no license can be assigned, and the method returns false
                // without showing a message of its own.
                if (result < 0)
                {
                    return false;
                }

                // Both the login and user batch and the licenses insert run under this
                // transaction, so a failure in either leads to a rollback.
                using (SqlTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {

                        var query = new StringBuilder();
                        // Domain users get a Windows login with no password. SQL logins get the
                        // password as an escaped string literal, expiration checking turned off
                        // and the target database as default.
                        if (license.IsDomainUser)
                        {
                            query.AppendFormat("use [master]; " +
                                "create login [{0}] from windows; ",
                                EscapeIdentifier(license.Login));
                        }
                        else
                        {
                            query.AppendFormat("use [master]; " +
                                "create login [{0}] with password='{1}', " +
                                "check_expiration = off, " +
                                "default_database=[{2}]",
                                EscapeIdentifier(license.Login), EscapeInvalidCharacters(license.Pass), EscapeIdentifier(databaseName));
                        }
                        // Switches to the target database and creates a user mapped to the login
                        // only when no principal with that name exists. Re-adding a login whose
                        // database user already exists therefore does not fail here. {1} is the
                        // bracket-escaped login and {2} the quote-escaped literal of the same
                        // login.
                        query.AppendFormat(@"
                                                        use [{0}];
                                                        IF NOT EXISTS(SELECT * FROM sys.database_principals WHERE [name] = '{2}')
                                                            BEGIN
                                                            create user [{1}] for login [{1}];
                                                            END;",
                                           EscapeIdentifier(databaseName), EscapeIdentifier(license.Login), EscapeInvalidCharacters(license.Login));

                        // Only active licenses are put into the 'users' role. Inactive ones get a
                        // login and a database user, but no role membership and no licenses row.
                        if (license.IsActive)
                        {
                            query.AppendFormat("exec sp_addrolemember @rolename = 'users', @membername = '{0}';", EscapeInvalidCharacters(license.Login));
                        }

                        using (var cmd = new SqlCommand(query.ToString(), conn))
                        {
                            cmd.Transaction = transaction;
                            cmd.ExecuteNonQuery();
                        }

                        if (license.IsActive)
                        {
                            // Parameterised insert that runs only when no row exists for the
                            // login, and marks the new license offline with is_offline = 1.
                            using (var cmd = new SqlCommand(@"IF NOT EXISTS(SELECT [license_id] FROM [licenses] WHERE [login] = @login)
                                    BEGIN
                                        INSERT INTO licenses([login], [is_offline]) VALUES(@login, 1)
                                    END;", conn))
                            {
                                cmd.Parameters.AddWithValue("@login", license.Login);
                                cmd.Transaction = transaction;
                                cmd.ExecuteNonQuery();
                            }
                        }

                        // Reached only when every statement succeeded. Any exception before this
                        // point skips the commit and goes to a handler that rolls back.
                        transaction.Commit();
                    }
                    // When the Windows account doesn't exist
                    catch (SqlException x) when (x.Number == 15401)
                    {
                        transaction.Rollback();
                        CustomMessageBoxForm.Show("Domain user or group '" + license.Login + "' not found. Check the name and retry.",
                            "Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error, 
                            owner: owner);

                        return false;

                    }
                    catch (Exception ex)
                    {
                        // All other failures, including SQL errors with numbers other than 15401,
                        // are passed to GeneralExceptionHandling after the rollback.
                        transaction.Rollback();
                        GeneralExceptionHandling.Handle(ex, "Unable to insert user.", owner: owner);
                        return false;
                    }
                }
            }
            // Reached only after a commit, because every failure path returns false earlier.
            return true;
        }
    }
}
