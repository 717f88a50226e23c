/*
 * Checks that RunTransactionallyAsync rolls the work back when the delegate fails only after it
 * has already yielded. Each test gets a fresh PostgreSQL table, created before the test and
 * dropped after it. The nested Commands class exists only to reach the protected method.
 */
using System;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.DataSources.DbConnection.Commands.Base;
using Brivitro.DataSources.DbConnection.Configuration;
using Npgsql;
using Xunit;

namespace Brivitro.DataSources.Tests
{
    /// <summary>
    /// RunTransactionallyAsync of the command sets, on a table the test writes in the local PostgreSQL
    /// and drops afterwards.
    /// </summary>
    public class TransactionTests : IAsyncLifetime
    {
        private readonly string table = "public.tx_" + Guid.NewGuid().ToString("N").Substring(0, 10);

        private sealed class Commands : CommandsBase<NpgsqlConnection>
        {
            public Commands() : base(new ConfigurationDataBase(TestDatabases.PostgreSql, 60), "Test") { }

            public Task<int> Run(Func<DbTransaction, Task<int>> function) => RunTransactionallyAsync(function, CancellationToken.None);
        }

        public Task InitializeAsync() => Scalar($"CREATE TABLE {table} (id integer)");

        public Task DisposeAsync() => Scalar($"DROP TABLE {table}");

        /// <summary>
        /// With no transaction, this opens and disposes a connection of its own. With a
        /// transaction, it borrows the transaction's connection and leaves it open, since using on
        /// a null connection disposes nothing.
        /// </summary>
        private async Task<object> Scalar(string sql, DbTransaction transaction = null)
        {
            using var connection = transaction == null ? new NpgsqlConnection(TestDatabases.PostgreSql) : null;
            connection?.Open();
            using var command = (connection ?? (NpgsqlConnection)transaction.Connection).CreateCommand();
            command.CommandText = sql;
            command.Transaction = (NpgsqlTransaction)transaction;
            return await command.ExecuteScalarAsync();
        }

        [Fact]
        public async Task A_failure_after_the_first_await_rolls_the_work_back()
        {
            await Assert.ThrowsAnyAsync<Exception>(() => new Commands().Run(async transaction =>
            {
                await Scalar($"INSERT INTO {table} VALUES (1)", transaction);
                // Yield makes the rest run as a continuation, so the delegate has already returned
                // an unfinished task when the exception is thrown. The rollback therefore has to
                // follow the awaited task, not a synchronous throw.
                await Task.Yield();
                throw new InvalidOperationException("late failure");
            }));

            // The count runs on a separate connection. The expected value is 0L because COUNT(*)
            // is a bigint, and zero rows means the insert was never committed.
            Assert.Equal(0L, await Scalar($"SELECT COUNT(*) FROM {table}"));
        }
    }
}
