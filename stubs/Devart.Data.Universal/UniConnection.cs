// Stands in for Devart.Data.Universal.UniConnection (not served here): the connection string's
// Provider keyword picks the served driver the work is handed on to: Provider=MySQL -> MySqlConnector,
// Provider=Oracle -> Oracle.ManagedDataAccess.Core. The other keywords are turned into that driver's.
using System;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using MySqlConnector;
using Oracle.ManagedDataAccess.Client;

namespace Devart.Data.Universal
{
    /// <summary>
    /// Setting ConnectionString disposes the previous inner connection and builds a new one. With
    /// no Provider, opening or using the connection throws, while State, Database and DataSource
    /// fall back to Closed and empty text. For Oracle without a Data Source, a Sid gives a full TCP
    /// descriptor, a service name gives server:port/service (port 1521 unless given), and otherwise
    /// the server alone is used.
    /// </summary>
    public sealed class UniConnection : DbConnection
    {
        private DbConnection inner;
        private string connectionString = string.Empty;

        public UniConnection() { }

        public UniConnection(string connectionString) => ConnectionString = connectionString;

        internal DbConnection Inner => inner ?? throw new InvalidOperationException(
            "The connection string names no provider (Provider=MySQL or Provider=Oracle).");

        public override string ConnectionString
        {
            get => connectionString;
            set
            {
                connectionString = value ?? string.Empty;
                inner?.Dispose();
                inner = CreateInner(connectionString);
            }
        }

        public override string Database => inner?.Database ?? string.Empty;
        public override string DataSource => inner?.DataSource ?? string.Empty;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => inner?.State ?? ConnectionState.Closed;

        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Open() => Inner.Open();
        public override Task OpenAsync(CancellationToken cancellationToken) => Inner.OpenAsync(cancellationToken);
        public override void Close() => inner?.Close();

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) =>
            new UniTransaction(this, isolationLevel == IsolationLevel.Unspecified ? Inner.BeginTransaction() : Inner.BeginTransaction(isolationLevel));

        protected override DbCommand CreateDbCommand() => new UniCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner?.Dispose();
            base.Dispose(disposing);
        }

        private static DbConnection CreateInner(string connectionString)
        {
            var source = new DbConnectionStringBuilder { ConnectionString = connectionString };
            var provider = source.TryGetValue("Provider", out var value) ? Convert.ToString(value) : null;
            if (string.IsNullOrEmpty(provider)) return null;
            if (provider.Equals("MySQL", StringComparison.OrdinalIgnoreCase))
                return new MySqlConnection(ToMySql(source).ConnectionString);
            if (provider.Equals("Oracle", StringComparison.OrdinalIgnoreCase))
                return new OracleConnection(ToOracle(source).ConnectionString);
            throw new ArgumentException($"Provider \"{provider}\" is not supported; use MySQL or Oracle.");
        }

        // MySqlConnector reads Server/Host, Port, Database, User Id, Password ... as they are; the
        // Universal-only keywords are dropped.
        private static MySqlConnectionStringBuilder ToMySql(DbConnectionStringBuilder source)
        {
            var result = new MySqlConnectionStringBuilder();
            foreach (string key in source.Keys)
            {
                if (key.Equals("Provider", StringComparison.OrdinalIgnoreCase) || key.Equals("Direct", StringComparison.OrdinalIgnoreCase) ||
                    key.Equals("Unicode", StringComparison.OrdinalIgnoreCase)) continue;
                result[key] = source[key];
            }
            return result;
        }

        // Data Source is taken as given; otherwise it is built from Server, Port and Service Name or Sid.
        private static OracleConnectionStringBuilder ToOracle(DbConnectionStringBuilder source)
        {
            string Get(string key) => source.TryGetValue(key, out var v) ? Convert.ToString(v) : null;
            var result = new OracleConnectionStringBuilder();
            var dataSource = Get("Data Source");
            if (string.IsNullOrEmpty(dataSource))
            {
                var server = Get("Server") ?? Get("Host");
                var port = Get("Port") ?? "1521";
                var sid = Get("Sid");
                var service = Get("Service Name") ?? Get("ServiceName");
                if (!string.IsNullOrEmpty(sid))
                    dataSource = $"(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST={server})(PORT={port}))(CONNECT_DATA=(SID={sid})))";
                else if (!string.IsNullOrEmpty(service))
                    dataSource = $"{server}:{port}/{service}";
                else
                    dataSource = server;
            }
            result.DataSource = dataSource;
            if (Get("User Id") is string user) result.UserID = user;
            if (Get("Password") is string password) result.Password = password;
            if (Get("Connection Timeout") is string timeout) result.ConnectionTimeout = int.Parse(timeout);
            if (Get("Pooling") is string pooling) result.Pooling = bool.Parse(pooling);
            return result;
        }
    }
}
