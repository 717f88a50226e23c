// Stand-in for SQL Server's client, handing on to PostgreSQL: turns a SQL Server style connection
// string into Npgsql's, and sets the Npgsql switches that give SQL Server's date and time behaviour.
using System;
using System.IO;
using Npgsql;

namespace Microsoft.Data.SqlClient
{
    internal static class PostgresConnectionString
    {
        /// <summary>PostgreSQL's port when the data source names none, or names SQL Server's 1433.</summary>
        internal const int DefaultPort = 5432;
        private const int SqlServerDefaultPort = 1433;
        private const string UnixSocketDirectory = "/var/run/postgresql";

        /// <summary>
        /// SQL Server's datetime has no time zone kind and no infinity: DateTime values of any Kind
        /// go to timestamp (without time zone), and DateTime.MinValue/MaxValue stay plain dates.
        /// Runs before the first Npgsql connection of the process; running it again changes nothing.
        /// </summary>
        internal static void ApplySwitches()
        {
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
            AppContext.SetSwitch("Npgsql.DisableDateTimeInfinityConversions", true);
        }

        /// <summary>
        /// Data Source "host[\instance][,port]" gives Host and Port (the instance name has no
        /// counterpart); Initial Catalog the database (postgres, PostgreSQL's master, when none);
        /// the repository schema dbo is the search path. Integrated Security logs in as the OS user,
        /// through the local socket (peer authentication) when the server is this machine.
        /// </summary>
        internal static string FromSqlServer(string connectionString)
            => FromSqlServer(new SqlConnectionStringBuilder(connectionString ?? string.Empty));

        internal static string FromSqlServer(SqlConnectionStringBuilder sql)
        {
            var pg = new NpgsqlConnectionStringBuilder();

            string host = sql.DataSource?.Trim() ?? string.Empty;
            int port = DefaultPort;
            foreach (string prefix in new[] { "tcp:", "np:", "lpc:", "admin:" })
            {
                if (host.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    host = host.Substring(prefix.Length);
                }
            }
            int comma = host.IndexOf(',');
            if (comma >= 0)
            {
                if (int.TryParse(host.Substring(comma + 1).Trim(), out int givenPort) && givenPort != SqlServerDefaultPort)
                {
                    port = givenPort;
                }
                host = host.Substring(0, comma);
            }
            int backslash = host.IndexOf('\\');
            if (backslash >= 0)
            {
                host = host.Substring(0, backslash);
            }
            host = host.Trim();
            bool local = host.Length == 0 || host == "." || host.Equals("(local)", StringComparison.OrdinalIgnoreCase)
                || host.Equals("(localdb)", StringComparison.OrdinalIgnoreCase) || host.Equals("localhost", StringComparison.OrdinalIgnoreCase);
            if (local)
            {
                host = "localhost";
            }

            if (sql.IntegratedSecurity)
            {
                pg.Username = Environment.UserName;
                if ((local || host == "127.0.0.1") && Directory.Exists(UnixSocketDirectory))
                {
                    host = UnixSocketDirectory;
                }
            }
            else
            {
                pg.Username = sql.UserID;
                pg.Password = sql.Password;
            }
            pg.Host = host;
            pg.Port = port;
            pg.Database = string.IsNullOrEmpty(sql.InitialCatalog) ? "postgres" : sql.InitialCatalog;
            pg.SearchPath = "dbo";
            pg.Timeout = Math.Min(Math.Max(sql.ConnectTimeout, 0), 1024);
            pg.CommandTimeout = sql.CommandTimeout;
            pg.PersistSecurityInfo = sql.PersistSecurityInfo;
            if (!string.IsNullOrEmpty(sql.ApplicationName))
            {
                pg.ApplicationName = sql.ApplicationName;
            }
            if (sql.ContainsKey("Pooling"))
            {
                pg.Pooling = sql.Pooling;
            }
            if (sql.ContainsKey("Max Pool Size"))
            {
                pg.MaxPoolSize = sql.MaxPoolSize;
            }
            if (sql.ContainsKey("Min Pool Size"))
            {
                pg.MinPoolSize = sql.MinPoolSize;
            }
            // Encrypt asks for TLS; without TrustServerCertificate the certificate must be trusted.
            if (sql.Encrypt)
            {
                pg.SslMode = sql.TrustServerCertificate ? SslMode.Require : SslMode.VerifyFull;
            }
            else
            {
                pg.SslMode = SslMode.Prefer;
            }
            return pg.ConnectionString;
        }
    }
}
