using System.Text.RegularExpressions;
using Brivitro.Helpers;
using Brivitro.Repository.Exceptions;
using Brivitro.Repository.Interfaces;
using Brivitro.Repository.RepositoryAccess;
using Brivitro.Scripts;
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Management;

/// <summary>
/// Creates a repository: the database on the given server, its objects from the creation scripts of Brivitro.Scripts
/// (batches split at GO lines, in one transaction when asked), and, when asked, the dedicated web application user.
/// An application already connected to a repository does not create another.
/// </summary>
public class RepositoryManagementService : IRepositoryManagementService
{
    private static readonly Regex BatchSeparator = new(@"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);

    private readonly IRepositoryUserManager repositoryUserManager;

    public RepositoryManagementService(IRepositoryUserManager repositoryUserManager)
    {
        this.repositoryUserManager = repositoryUserManager;
    }

    public async Task CreateRepository(RepositoryConnection repository, bool useTransaction, string connectionString, bool createDedicatedUser = false)
    {
        if (ConnectionStringHelpers.IsConfigured(connectionString))
        {
            throw new RepositoryAlreadyConfiguredException("The repository is already configured.");
        }

        var server = ToConnectionStringBuilder(repository);
        using (SqlConnection master = new(server.ConnectionString))
        {
            await master.OpenAsync();
            // A database name cannot be a parameter; it is bracketed with its ] doubled.
            using SqlCommand create = new($"CREATE DATABASE [{repository.Database?.Replace("]", "]]")}]", master);
            await create.ExecuteNonQueryAsync();
        }

        server.InitialCatalog = repository.Database;
        using (SqlConnection db = new(server.ConnectionString))
        {
            await db.OpenAsync();
            using SqlTransaction transaction = useTransaction ? db.BeginTransaction() : null;
            foreach (var script in RepositoryFileReader.GetCreateRepositoryResourceScripts())
            {
                foreach (var batch in BatchSeparator.Split(script).Where(b => !string.IsNullOrWhiteSpace(b)))
                {
                    using SqlCommand command = new(batch, db, transaction);
                    await command.ExecuteNonQueryAsync();
                }
            }

            transaction?.Commit();
        }

        if (createDedicatedUser)
        {
            await repositoryUserManager.CreateDedicatedUser(server.ConnectionString, useTransaction, grantSaPermission: true);
        }
    }

    private static SqlConnectionStringBuilder ToConnectionStringBuilder(RepositoryConnection data)
    {
        var builder = new SqlConnectionStringBuilder
        {
            DataSource = data.Port is not null && data.Port != 1433 ? $"{data.ServerName},{data.Port}" : data.ServerName,
            TrustServerCertificate = true
        };
        DatabaseConnectionBuilder.SetCredentials(builder, data.RepositoryConnectionType, data.Login, data.Password);
        return builder;
    }
}
