using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Tests.Shared;

/// <summary>
/// A repository database of its own on the PostgreSQL stand-in (stubs/SqlServer/start.sh), with the tables of the
/// EF model, and the repository views of the schema step in the test projects that define REPOSITORY_VIEWS (they
/// link stubs/SqlServer/SchemaStep/RepositoryViews.cs and copy the views); dropped at the end. Linked into each
/// test project that uses it.
/// </summary>
public sealed class RepositoryDatabaseFixture : IDisposable
{
    private const string Server = "Data Source=127.0.0.1,5432;User ID=brivitro;Password=Brivitro-Repository-1;TrustServerCertificate=True";

    public string ConnectionString { get; }

    private readonly string name = "brivitro_test_" + Guid.NewGuid().ToString("N")[..12];

    public RepositoryDatabaseFixture()
    {
        ConnectionString = (Environment.GetEnvironmentVariable("BRIVITRO_TEST_REPOSITORY") ?? Server) + ";Initial Catalog=" + name;
        using var context = NewContext();
        context.Database.EnsureCreated();
#if REPOSITORY_VIEWS
        var connection = context.Database.GetDbConnection();
        connection.Open();
        RepositoryViews.Apply(connection, Path.Combine(AppContext.BaseDirectory, "views"));
#endif
    }

    public RepositoryDbContext NewContext()
        => new(new DbContextOptionsBuilder<RepositoryDbContext>().UseSqlServer(ConnectionString).Options);

    public void Dispose()
    {
        // The drop forces other connections off, which PostgreSQL refuses while an autovacuum worker is on the
        // database: then it is tried again once the worker is done.
        for (int attempt = 1; ; attempt++)
        {
            try
            {
                using var context = NewContext();
                context.Database.EnsureDeleted();
                return;
            }
            catch (System.Data.Common.DbException) when (attempt < 20)
            {
                Thread.Sleep(500);
            }
        }
    }
}
