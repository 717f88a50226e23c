// Stand-in for EF Core's SQL Server provider (UseSqlServer), handing on to PostgreSQL: the SQL Server
// style connection string is mapped to PostgreSQL's (as the SqlClient stand-in's SqlConnection maps it)
// and the context uses EF Core's Npgsql provider, with the SQL Server EF.Functions that the code uses and
// the SQL Server column defaults of the model.
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.SqlServer.StandIn;

namespace Microsoft.EntityFrameworkCore
{
    public static class SqlServerDbContextOptionsExtensions
    {
        public static DbContextOptionsBuilder UseSqlServer(this DbContextOptionsBuilder optionsBuilder, string connectionString)
        {
            PostgresConnectionString.ApplySwitches();
            if (connectionString == null)
            {
                optionsBuilder.UseNpgsql();
            }
            else
            {
                optionsBuilder.UseNpgsql(PostgresConnectionString.FromSqlServer(connectionString));
            }
            ((IDbContextOptionsBuilderInfrastructure)optionsBuilder).AddOrUpdateExtension(
                optionsBuilder.Options.FindExtension<SqlServerFunctionsOptionsExtension>() ?? new SqlServerFunctionsOptionsExtension());
            optionsBuilder.ReplaceService<IMigrationsSqlGenerator, SqlServerDefaultsMigrationsSqlGenerator>();
            return optionsBuilder;
        }
    }
}
