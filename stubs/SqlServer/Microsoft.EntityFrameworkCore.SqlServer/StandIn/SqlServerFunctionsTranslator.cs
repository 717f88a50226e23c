// Stand-in for EF Core's SQL Server provider, handing on to PostgreSQL: translates the SQL Server
// EF.Functions that the code uses into PostgreSQL SQL, as a method call translator plugin that
// UseSqlServer registers next to the Npgsql provider's own translators.
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.EntityFrameworkCore.Query.SqlExpressions;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.DependencyInjection;

namespace Microsoft.EntityFrameworkCore.SqlServer.StandIn
{
    internal sealed class SqlServerFunctionsTranslator : IMethodCallTranslator
    {
        private static readonly MethodInfo dateDiffMinute = typeof(SqlServerDbFunctionsExtensions).GetRuntimeMethod(
            nameof(SqlServerDbFunctionsExtensions.DateDiffMinute), new[] { typeof(DbFunctions), typeof(DateTime), typeof(DateTime) });

        private readonly ISqlExpressionFactory sql;
        private readonly IRelationalTypeMappingSource typeMappings;

        public SqlServerFunctionsTranslator(ISqlExpressionFactory sql, IRelationalTypeMappingSource typeMappings)
        {
            this.sql = sql;
            this.typeMappings = typeMappings;
        }

        /// <summary>
        /// DateDiffMinute(a, b) = floor(epoch(b) / 60) - floor(epoch(a) / 60) as integer, which counts
        /// minute boundaries as SQL Server's DATEDIFF does (10:14:59 to 10:15:00 is 1).
        /// </summary>
        public SqlExpression Translate(SqlExpression instance, MethodInfo method, IReadOnlyList<SqlExpression> arguments, IDiagnosticsLogger<DbLoggerCategory.Query> logger)
        {
            if (!method.Equals(dateDiffMinute))
            {
                // Returning null leaves every other method to the other registered translators,
                // among them the Npgsql provider's.
                return null;
            }
            RelationalTypeMapping dateMapping = Query.ExpressionExtensions.InferTypeMapping(arguments[1], arguments[2]) ?? typeMappings.FindMapping(typeof(DateTime));
            SqlExpression start = sql.ApplyTypeMapping(arguments[1], dateMapping);
            SqlExpression end = sql.ApplyTypeMapping(arguments[2], dateMapping);
            // The double difference is cast to integer, so the SQL result matches the int that
            // DateDiffMinute declares.
            return sql.Convert(sql.Subtract(Minutes(end), Minutes(start)), typeof(int), typeMappings.FindMapping(typeof(int)));
        }

        private SqlExpression Minutes(SqlExpression date)
        {
            RelationalTypeMapping doubleMapping = typeMappings.FindMapping(typeof(double));
            SqlExpression epoch = sql.Function("date_part", new[] { sql.Constant("epoch", typeMappings.FindMapping(typeof(string))), date },
                nullable: true, argumentsPropagateNullability: new[] { false, true }, typeof(double), doubleMapping);
            return sql.Function("floor", new[] { sql.Divide(epoch, sql.Constant(60.0, doubleMapping)) },
                nullable: true, argumentsPropagateNullability: new[] { true }, typeof(double), doubleMapping);
        }
    }

    internal sealed class SqlServerFunctionsTranslatorPlugin : IMethodCallTranslatorPlugin
    {
        public SqlServerFunctionsTranslatorPlugin(ISqlExpressionFactory sql, IRelationalTypeMappingSource typeMappings)
        {
            Translators = new IMethodCallTranslator[] { new SqlServerFunctionsTranslator(sql, typeMappings) };
        }

        public IEnumerable<IMethodCallTranslator> Translators { get; }
    }

    /// <summary>Adds the translator plugin to the context's services.</summary>
    internal sealed class SqlServerFunctionsOptionsExtension : IDbContextOptionsExtension
    {
        private DbContextOptionsExtensionInfo info;

        public DbContextOptionsExtensionInfo Info => info ??= new ExtensionInfo(this);

        public void ApplyServices(IServiceCollection services)
            => new EntityFrameworkRelationalServicesBuilder(services).TryAdd<IMethodCallTranslatorPlugin, SqlServerFunctionsTranslatorPlugin>();

        public void Validate(IDbContextOptions options)
        {
        }

        private sealed class ExtensionInfo : DbContextOptionsExtensionInfo
        {
            public ExtensionInfo(IDbContextOptionsExtension extension)
                : base(extension)
            {
            }

            public override bool IsDatabaseProvider => false;

            public override string LogFragment => "SqlServerFunctions ";

            /// <summary>
            /// The extension holds no options, so it adds 0 to the service provider key and any two
            /// instances count as the same. This lets contexts share one internal service provider.
            /// </summary>
            public override int GetServiceProviderHashCode() => 0;

            public override bool ShouldUseSameServiceProvider(DbContextOptionsExtensionInfo other) => other is ExtensionInfo;

            public override void PopulateDebugInfo(IDictionary<string, string> debugInfo) => debugInfo["SqlServerFunctions"] = "1";
        }
    }
}
