/*
 * Checks the profiling queries that the commands factory returns for each database type, using a
 * small table of known values. The abstract base creates and fills the table in InitializeAsync
 * before each test and drops it in DisposeAsync afterwards, always through the subclass's setup
 * connection. The tests themselves read the table only through the factory's commands. Each
 * subclass supplies the database type, connection string, schema and create statement. The
 * Redshift class reuses the PostgreSQL server and setup and changes only the type the factory is
 * asked for.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.DataSources.Base.Interfaces;
using Brivitro.DataSources.Enums;
using Brivitro.DataSources.Factories;
using Xunit;

namespace Brivitro.DataSources.Tests
{
    /// <summary>
    /// The profiling jobs of one database type, through the factory, on a table the test writes
    /// (five rows: amount 1,2,3,4,10; name a,b,b,c,b; five timestamps) and drops afterwards.
    /// </summary>
    public abstract class ProfilingJobsTests : IAsyncLifetime
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own table name with
        /// ten hex characters and no two tests share a table.
        /// </summary>
        protected readonly string Table = "profiling_" + Guid.NewGuid().ToString("N").Substring(0, 10);

        protected abstract ProfilingDatabaseTypeEnum.ProfilingDatabaseType DatabaseType { get; }
        protected abstract string ConnectionString { get; }
        protected abstract string Schema { get; }
        protected abstract System.Data.Common.DbConnection OpenSetupConnection();
        protected abstract string CreateTableSql { get; }

        /// <summary>
        /// Each access fetches a new command set from the factory; nothing is cached between calls.
        /// </summary>
        private IDataProfilingCommandsSet Profiling =>
            CommandsFactory.GetDbConnectionCommands(DatabaseType, ConnectionString, 60).DataProfiling;

        public async Task InitializeAsync()
        {
            await Run(CreateTableSql);
            // The table name is unqualified here, so it resolves through the setup connection's
            // default schema. The PostgreSQL setup connection sets its search path to public for
            // this.
            await Run($@"INSERT INTO {Table} (amount, name, created) VALUES
                (1, 'a', '2021-03-01 10:00:00'), (2, 'b', '2021-03-02 10:30:00'), (3, 'b', '2022-03-07 15:00:00'),
                (4, 'c', '2022-12-25 10:00:00'), (10, 'b', '2023-01-01 08:00:00')");
        }

        /// <summary>
        /// This runs after each test even when the test fails, so the table does not outlast it.
        /// </summary>
        public Task DisposeAsync() => Run($"DROP TABLE {Table}");

        private async Task Run(string sql)
        {
            // Every setup statement gets a fresh connection that is disposed when the statement
            // finishes, so setup never shares a connection or a transaction with the commands
            // under test.
            using var connection = OpenSetupConnection();
            using var command = connection.CreateCommand();
            command.CommandText = sql;
            await command.ExecuteNonQueryAsync();
        }

        [Fact]
        public async Task Counts_the_rows()
        {
            Assert.Equal(5, await Profiling.GetObjectRowsCount(Schema, Table, CancellationToken.None));
        }

        [Fact]
        public async Task Computes_numeric_statistics()
        {
            // The amounts are 1, 2, 3, 4 and 10, so the sum is 20 and the mean is 4. The squared
            // deviations 9, 4, 1, 0 and 36 add up to 50, and 50 / (5 - 1) = 12.5. The expected
            // variance is therefore the sample variance; the population variance would be 10.
            var statistics = await Profiling.GetNumericFieldValuesStatistics(Schema, Table, "amount", CancellationToken.None);

            Assert.Equal(1f, statistics.Minimum);
            Assert.Equal(10f, statistics.Maximum);
            // The trailing 3 compares to three decimal places. The standard deviation below is the
            // square root of 12.5, about 3.536.
            Assert.Equal(4d, statistics.Average.Value, 3);
            Assert.Equal(12.5d, statistics.Variance.Value, 3);
            Assert.Equal(Math.Sqrt(12.5), statistics.StandardDeviation.Value, 3);
        }

        [Fact]
        public async Task Lists_the_most_common_values_first_within_the_limit()
        {
            // The names a, b, b, c, b give b a count of 3 and a and c a count of 1 each. The limit
            // of 2 keeps b and one of the tied pair, and the expected list fixes that one as a.
            var values = (await Profiling.GetStringFieldMostCommonlyUsedValues(Schema, Table, "name", 2, CancellationToken.None)).ToList();

            Assert.Equal(new[] { ("b", 3), ("a", 1) }, values.Select(x => (x.Value, x.Count)));
        }

        [Fact]
        public async Task Splits_dates_into_years_months_days_of_week_and_hours()
        {
            var years = await Profiling.GetDateValuesYears(Schema, Table, "created", CancellationToken.None);
            var months = await Profiling.GetDateValuesMonths(Schema, Table, "created", CancellationToken.None);
            var days = await Profiling.GetDateValuesDayOfWeeks(Schema, Table, "created", CancellationToken.None);
            var hours = await Profiling.GetDateValuesHours(Schema, Table, "created", CancellationToken.None);

            // OrderBy sorts the tuples by value first, so the comparison does not depend on the
            // order in which the query returns its groups. For years, the first two years hold two
            // rows each and the last year holds one.
            Assert.Equal(new[] { (2021, 2), (2022, 2), (2023, 1) }, years.Select(x => (x.Value.Value, x.Count)).OrderBy(x => x));
            // Three rows fall in March, one in December and one in January.
            Assert.Equal(new[] { (1, 1), (3, 3), (12, 1) }, months.Select(x => (x.Value.Value, x.Count)).OrderBy(x => x));
            // The five timestamps fall on two Sundays, two Mondays and one Tuesday. DayOfWeek
            // numbers Sunday as 0, so this is also the sorted order.
            Assert.Equal(new[] { (DayOfWeek.Sunday, 2), (DayOfWeek.Monday, 2), (DayOfWeek.Tuesday, 1) },
                days.Select(x => (x.Value.Value, x.Count)).OrderBy(x => x));
            // The hours are 10, 10, 15, 10 and 8; the half-past-ten row counts under hour 10.
            Assert.Equal(new[] { (8, 1), (10, 3), (15, 1) }, hours.Select(x => (x.Value.Value, x.Count)).OrderBy(x => x));
        }
    }

    /// <summary>Connections of the local servers; each can be overridden by an environment variable.</summary>
    internal static class TestDatabases
    {
        // stubs/SqlServer/start.sh: PostgreSQL 15 on 127.0.0.1, database brivitro_repository, login brivitro.
        public static string PostgreSql => Environment.GetEnvironmentVariable("BRIVITRO_TEST_POSTGRESQL")
            ?? "Host=127.0.0.1;Port=5432;Database=brivitro_repository;Username=brivitro;Password=Brivitro-Repository-1";

        // start-mariadb.sh: MariaDB on 127.0.0.1, database brivitro_test, user brivitro.
        public static string MySql => Environment.GetEnvironmentVariable("BRIVITRO_TEST_MYSQL")
            ?? "Provider=MySQL;Server=127.0.0.1;Port=3306;Database=brivitro_test;User Id=brivitro;Password=brivitro";
    }

    public class PostgreSqlProfilingTests : ProfilingJobsTests
    {
        protected override ProfilingDatabaseTypeEnum.ProfilingDatabaseType DatabaseType => ProfilingDatabaseTypeEnum.ProfilingDatabaseType.PostgreSql;
        protected override string ConnectionString => TestDatabases.PostgreSql;
        protected override string Schema => "public";
        protected override string CreateTableSql => $"CREATE TABLE public.{Table} (amount integer, name varchar(20), created timestamp)";

        protected override System.Data.Common.DbConnection OpenSetupConnection()
        {
            // Search Path=public lets the unqualified INSERT and DROP statements find the table
            // that was created as public plus the generated name.
            var connection = new Npgsql.NpgsqlConnection(ConnectionString + ";Search Path=public");
            connection.Open();
            return connection;
        }
    }

    /// <summary>
    /// This uses the same server, schema and setup as PostgreSQL. Only the type handed to the
    /// factory differs, so the factory's Redshift commands run against PostgreSQL.
    /// </summary>
    public class RedshiftProfilingTests : PostgreSqlProfilingTests
    {
        protected override ProfilingDatabaseTypeEnum.ProfilingDatabaseType DatabaseType => ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Redshift;
    }

    public class MySqlProfilingTests : ProfilingJobsTests
    {
        protected override ProfilingDatabaseTypeEnum.ProfilingDatabaseType DatabaseType => ProfilingDatabaseTypeEnum.ProfilingDatabaseType.MySql;
        protected override string ConnectionString => TestDatabases.MySql;
        /// <summary>
        /// The schema is the database named in the connection string.
        /// </summary>
        protected override string Schema => "brivitro_test";
        protected override string CreateTableSql => $"CREATE TABLE {Table} (amount int, name varchar(20), created datetime)";

        protected override System.Data.Common.DbConnection OpenSetupConnection()
        {
            // The Provider=MySQL part of the connection string selects the provider for the
            // universal connection.
            var connection = new Devart.Data.Universal.UniConnection(ConnectionString);
            connection.Open();
            return connection;
        }
    }
}
