/*
 * Opens one connection from the given connection string, picks an unused login name, generates a
 * password, then runs CREATE LOGIN, CREATE USER and, when asked, the db_owner grant, and returns
 * the login and password. The name search runs on the same connection before any transaction
 * starts. The DDL statements share a transaction only when useTransaction is set, and that
 * transaction commits after every statement has run.
 */
using System.Security.Cryptography;
using Brivitro.Repository.Interfaces;
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Management;

/// <summary>
/// Creates the SQL Server login and database user the web application connects with: the first free name of
/// brivitro_web_app, brivitro_web_app_2 .. brivitro_web_app_100, with a generated password.
/// </summary>
public class RepositoryUserManager : IRepositoryUserManager
{
    public const string DEDICATED_USER_NAME = "brivitro_web_app";
    public const int DEDICATED_USERS_LIMIT = 100;
    private const int PASSWORD_LENGTH = 32;
    private const string PASSWORD_CHARACTERS = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnopqrstuvwxyz23456789!#$%*+-=?@";

    public async Task<DedicatedUser> CreateDedicatedUser(string connectionString, bool useTransaction, bool grantSaPermission)
    {
        using SqlConnection connection = new(connectionString);
        await connection.OpenAsync();
        // FindFreeName returns null only when all 100 candidate names are taken, and that case
        // becomes this exception.
        var login = await FindFreeName(connection)
            ?? throw new InvalidOperationException($"The '{DEDICATED_USER_NAME}' .. '{DEDICATED_USER_NAME}_{DEDICATED_USERS_LIMIT}' users exist already.");
        var password = GeneratePassword();
        var database = new SqlConnectionStringBuilder(connectionString).InitialCatalog;

        using SqlTransaction transaction = useTransaction ? connection.BeginTransaction() : null;
        // Names and password are generated here (no quote or bracket in them); DDL takes no parameters.
        var commands = new List<string>
        {
            $"CREATE LOGIN [{login}] WITH PASSWORD = '{password}', CHECK_EXPIRATION = OFF, DEFAULT_DATABASE = [{database?.Replace("]", "]]")}]",
            $"CREATE USER [{login}] FOR LOGIN [{login}]"
        };
        // db_owner is a database role, so the grant applies only to the catalog named in the
        // connection string, not to the server.
        if (grantSaPermission)
        {
            commands.Add($"ALTER ROLE db_owner ADD MEMBER [{login}]");
        }

        foreach (var commandText in commands)
        {
            using SqlCommand command = new(commandText, connection, transaction);
            await command.ExecuteNonQueryAsync();
        }

        // Without a transaction, statements that already ran stay in place if a later one throws.
        transaction?.Commit();
        return new DedicatedUser { Login = login, Password = password };
    }

    private static async Task<string> FindFreeName(SqlConnection connection)
    {
        for (var i = 1; i <= DEDICATED_USERS_LIMIT; i++)
        {
            // i = 1 gives the bare name and i = 2 gives brivitro_web_app_2, so no name ends in _1.
            var name = i == 1 ? DEDICATED_USER_NAME : $"{DEDICATED_USER_NAME}_{i}";
            using SqlCommand exists = new(@"SELECT (SELECT count(1) FROM sys.server_principals WHERE name = @name)
                + (SELECT count(1) FROM sys.database_principals WHERE name = @name)", connection);
            exists.Parameters.AddWithValue("name", name);
            // A name is taken if it exists as a server login or as a principal in the current
            // database, so the sum of both counts must be 0.
            if (Convert.ToInt32(await exists.ExecuteScalarAsync()) == 0)
            {
                return name;
            }
        }

        return null;
    }

    private static string GeneratePassword()
    {
        var characters = new char[PASSWORD_LENGTH];
        for (var i = 0; i < characters.Length; i++)
        {
            // Each of the 32 characters is drawn on its own and uniformly from the set with the
            // cryptographic generator.
            characters[i] = PASSWORD_CHARACTERS[RandomNumberGenerator.GetInt32(PASSWORD_CHARACTERS.Length)];
        }

        return new string(characters);
    }
}
