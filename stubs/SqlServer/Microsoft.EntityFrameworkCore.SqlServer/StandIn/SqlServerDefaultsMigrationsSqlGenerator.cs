// Stand-in for EF Core's SQL Server provider, handing on to PostgreSQL: makes the tables with the Npgsql
// provider's SQL generator, and the model's SQL Server column defaults that PostgreSQL lacks in its words
// (NEWID() is gen_random_uuid()).
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Infrastructure.Internal;
using Npgsql.EntityFrameworkCore.PostgreSQL.Migrations;

namespace Microsoft.EntityFrameworkCore.SqlServer.StandIn
{
    internal sealed class SqlServerDefaultsMigrationsSqlGenerator : NpgsqlMigrationsSqlGenerator
    {
        public SqlServerDefaultsMigrationsSqlGenerator(MigrationsSqlGeneratorDependencies dependencies, INpgsqlSingletonOptions options)
            : base(dependencies, options)
        {
        }

        protected override void DefaultValue(object defaultValue, string defaultValueSql, string columnType, MigrationCommandListBuilder builder)
            => base.DefaultValue(defaultValue,
                string.Equals(defaultValueSql, "NEWID()", StringComparison.OrdinalIgnoreCase) ? "gen_random_uuid()" : defaultValueSql, columnType, builder);
    }
}
