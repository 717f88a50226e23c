using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Tests;

/// <summary>
/// A repository database of its own on the PostgreSQL stand-in (stubs/SqlServer/start.sh), with the tables of the
/// EF model and the repository views of the schema step; dropped at the end.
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
        var connection = context.Database.GetDbConnection();
        connection.Open();
        RepositoryViews.Apply(connection, Path.Combine(AppContext.BaseDirectory, "views"));
    }

    public RepositoryDbContext NewContext()
        => new(new DbContextOptionsBuilder<RepositoryDbContext>().UseSqlServer(ConnectionString).Options);

    public void Dispose()
    {
        using var context = NewContext();
        context.Database.EnsureDeleted();
    }
}
