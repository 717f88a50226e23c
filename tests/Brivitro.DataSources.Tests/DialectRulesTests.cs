/*
 * Tests which data profiling command set CommandsFactory gives each database type, and the SQL
 * those sets build. Set builds a set from a connection string shaped for the type's provider. Call
 * reaches the set's SQL builder methods by reflection, and Command loads a profiling method's
 * script through the set's GetCommand. The tests fill the script's placeholders with
 * AddCustomParameter from the builders' output. They then match the finished CommandText against a
 * pattern for each dialect.
 */
using System;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Brivitro.DataSources.Base.Exceptions;
using Brivitro.DataSources.Base.Interfaces;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.Enums;
using Brivitro.DataSources.Factories;
using Xunit;
using Type = Brivitro.DataSources.Enums.ProfilingDatabaseTypeEnum.ProfilingDatabaseType;

namespace Brivitro.DataSources.Tests
{
    /// <summary>
    /// The factory's choices, and the SQL that the sets of databases not at hand build: their
    /// script, loaded the way the set loads it, with the identifiers, row limit and sampling clause
    /// that the set puts in.
    /// </summary>
    public class DialectRulesTests
    {
        /// <summary>
        /// PostgreSQL and its variants take TestDatabases.PostgreSql; any type not listed,
        /// SqlServer among them, falls to the last string.
        /// </summary>
        private static string ConnectionString(Type type) => type switch
        {
            Type.MySql or Type.MariaDb => "Provider=MySQL;Server=127.0.0.1;Database=d;User Id=u;Password=p",
            Type.Oracle => "Provider=Oracle;Server=127.0.0.1;Port=1521;Service Name=s;User Id=u;Password=p",
            Type.SapAse => "Data Source=127.0.0.1;Port=5000;Database=d;Uid=u;Pwd=p",
            Type.SapHana => "Server=127.0.0.1:30015;UserName=u;Password=p",
            Type.Vertica => "Host=127.0.0.1;Port=5433;Database=d;User=u;Password=p",
            Type.Db2 or Type.Db2BigQuery => "Driver={IBM DB2 ODBC DRIVER};Database=d;Hostname=127.0.0.1;Port=50000;Uid=u;Pwd=p",
            Type.Snowflake => "account=a;user=u;password=p",
            Type.PostgreSql or Type.AuroraPostgreSQL or Type.Redshift => TestDatabases.PostgreSql,
            _ => "Data Source=127.0.0.1;Initial Catalog=d;User ID=u;Password=p",
        };

        /// <summary>
        /// Only the DataProfiling set of the factory's result is used by these tests.
        /// </summary>
        private static IDataProfilingCommandsSet Set(Type type) =>
            CommandsFactory.GetDbConnectionCommands(type, ConnectionString(type), 30).DataProfiling;

        // The set's own SQL builders (protected members of the sets).
        private static string Call(object set, string name, params object[] arguments) =>
            (string)set.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == name && x.GetParameters().Length == arguments.Length).Invoke(set, arguments);

        // The command of a profiling method, its script loaded the way the set loads it (CommandsBase.GetCommand).
        private static DbCommand Command(object set, string method) =>
            (DbCommand)set.GetType().GetMethod("GetCommand", BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { typeof(string), typeof(DbTransaction), typeof(bool) }, null)
            .Invoke(set, new object[] { method, null, false });

        [Theory]
        [InlineData(Type.Teradata)]
        [InlineData((Type)0)]
        public void Factory_refuses_types_it_has_no_set_for(Type type)
        {
            // An empty connection string is enough, since the factory must refuse by type; the
            // message must name the type in parentheses, e.g. "(Teradata)".
            var error = Assert.Throws<DatasourceTypeNotSupportedException>(() => CommandsFactory.GetDbConnectionCommands(type, "", 30));
            Assert.Contains($"({type})", error.Message);
        }

        [Theory]
        [InlineData(Type.AzureSqlDatabase, "SqlServer")]
        [InlineData(Type.AzureSqlDataWarehouse, "AzureSqlDataWarehouse")]
        [InlineData(Type.MariaDb, "MySql")]
        [InlineData(Type.AuroraPostgreSQL, "PostgreSql")]
        [InlineData(Type.Db2BigQuery, "Db2")]
        [InlineData(Type.SapHana, "SapHana")]
        public void Factory_gives_each_type_its_set_and_keeps_the_type_asked_for(Type type, string setFamily)
        {
            var commands = CommandsFactory.GetDbConnectionCommands(type, ConnectionString(type), 30);

            // Types sharing a dialect get one set, e.g. MariaDb the MySql set, while
            // ProfilingDatabaseType still reports the type asked for.
            Assert.Equal($"Brivitro.DataSources.DbConnection.{setFamily}.Commands.DataProfilingCommandsSet", commands.DataProfiling.GetType().FullName);
            Assert.Equal(type, commands.ProfilingDatabaseType);
        }

        [Theory]
        [InlineData(Type.MySql, "o`x", "`s`.`o``x`")]
        [InlineData(Type.Oracle, "o", "\"s\".\"o\"")]
        [InlineData(Type.SapAse, "o", "s.o")]
        [InlineData(Type.SapHana, "o\"x", "\"s\".\"o\"\"x\"")]
        [InlineData(Type.SqlServer, "o]x", "[s].[o]]x]")]
        [InlineData(Type.Vertica, "o\"x", "\"s\".\"o\"\"x\"")]
        [InlineData(Type.Db2, "o\"x", "\"s\".\"o\"\"x\"")]
        [InlineData(Type.Snowflake, "o\"x", "\"s\".\"o\"\"x\"")]
        public void Sets_quote_identifiers_in_their_dialect(Type type, string name, string expected)
        {
            // Each dialect wraps schema and name in its own quotes and doubles that quote inside a
            // name, e.g. o]x becomes [o]]x] on SqlServer; SapAse leaves both bare.
            Assert.Equal(expected, Call(Set(type), "GetObjectName", "s", name));
        }

        [Theory]
        [InlineData(Type.MySql, @"ORDER BY COUNT\(\*\) DESC, `name`\s+LIMIT 5$")]
        [InlineData(Type.Oracle, @"\)\s+WHERE ROWNUM <= 5$")]
        [InlineData(Type.SapAse, @"^SELECT TOP 5 name AS 'value'")]
        [InlineData(Type.SapHana, @"^SELECT TOP 5 ""name"" AS ""value""")]
        [InlineData(Type.SqlServer, @"^SELECT TOP \(5\) \[name\] AS \[value\]")]
        [InlineData(Type.Vertica, @"DESC, ""name""\s+LIMIT 5$")]
        [InlineData(Type.Db2, @"DESC, ""name""\s+FETCH FIRST 5 ROWS ONLY$")]
        [InlineData(Type.Snowflake, @"^SELECT TOP 5 ""name"" AS ""value""")]
        public void Most_common_values_are_limited_where_the_dialect_limits_rows(Type type, string pattern)
        {
            // Builders and script come from the same set, so the placeholders are filled in that
            // dialect.
            var set = Set(type);
            var command = Command(set, "GetStringFieldMostCommonlyUsedValues")
                .AddCustomParameter("MAX_RESULTS_QUERY_PART", Call(set, "GetMaxResultsQueryPart", (int?)5))
                .AddCustomParameter("FIELD_NAME", Call(set, "GetFieldName", "name"))
                .AddCustomParameter("OBJECT_NAME", Call(set, "GetObjectName", "s", "t"));

            // Trimmed so ^ and $ anchor to the SQL itself: TOP (5) must open the SqlServer query,
            // while LIMIT 5 must end the MySql one.
            Assert.Matches(pattern, command.CommandText.Trim());
        }

        /// <summary>
        /// 12.5 percent is written with six decimals for Oracle, Vertica and Db2; a SqlServer table
        /// gets a 10000-row sample and a view none; Snowflake gets 100.
        /// </summary>
        [Theory]
        [InlineData(Type.Oracle, false, @"FROM ""s"".""t"" SAMPLE\(12\.500000\)\s+WHERE")]
        [InlineData(Type.SqlServer, false, @"FROM \[s\]\.\[t\] TABLESAMPLE\(10000 ROWS\) WITH \(NOLOCK\)\s+WHERE")]
        [InlineData(Type.SqlServer, true, @"FROM \[s\]\.\[t\]\s+WHERE")]
        [InlineData(Type.AzureSqlDataWarehouse, false, @"FROM \[s\]\.\[t\] TABLESAMPLE\(12\.5 PERCENT\) WITH \(NOLOCK\)\s+WHERE")]
        [InlineData(Type.Vertica, false, @"FROM ""s"".""t"" TABLESAMPLE\(12\.500000\)\s+LIMIT 10000")]
        [InlineData(Type.Db2, false, @"FROM ""s"".""t"" TABLESAMPLE SYSTEM\(12\.500000\)\s+WHERE")]
        [InlineData(Type.Snowflake, false, @"FROM ""s"".""t"" TABLESAMPLE \(100\)\s+WHERE")]
        public void Sample_data_is_read_through_the_dialects_sampling_clause_whatever_the_culture(Type type, bool objectIsView, string pattern)
        {
            var set = Set(type);
            var culture = CultureInfo.CurrentCulture;
            // A copy of the invariant culture with a comma decimal separator: a builder formatting
            // 12.5 by the current culture would write 12,5, which the patterns reject.
            var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            CultureInfo.CurrentCulture = comma;
            try
            {
                var command = Command(set, "GetObjectSampleData")
                    .AddCustomParameter("TABLESAMPLE", Call(set, "GetTableSample", 12.5d, objectIsView, null))
                    .AddCustomParameter("OBJECT_NAME", Call(set, "GetObjectName", "s", "t"))
                    .AddCustomParameter("LIMIT", "10000");

                Assert.Matches(pattern, command.CommandText);
            }
            finally
            {
                // Restored in finally so the changed culture doesn't carry over to later code on
                // this thread, even when the assertion fails.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void An_output_string_that_comes_back_as_a_database_null_reads_as_null()
        {
            // An output parameter holding DBNull.Value, the value a provider gives when the
            // database returns null.
            var parameter = new Npgsql.NpgsqlParameter { Direction = System.Data.ParameterDirection.Output, Value = DBNull.Value };

            Assert.Null(parameter.GetStringValue());
        }
    }
}
