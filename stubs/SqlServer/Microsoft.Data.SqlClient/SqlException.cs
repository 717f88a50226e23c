// Stand-in for SQL Server's client (SqlException, SqlError, SqlErrorCollection), handing on to
// PostgreSQL: Npgsql's errors are raised again as SqlException, with the SQL Server error number and
// severity class that the PostgreSQL SQLSTATE corresponds to (login failed 18456, unknown database
// 4060, unreachable host 53, timeout -2, duplicate key 2627 ...).
using System;
using System.Collections;
using System.Data.Common;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;
using Npgsql;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlException : DbException
    {
        private SqlException(string message, SqlErrorCollection errors, Exception innerException)
            : base(message, innerException)
        {
            Errors = errors;
            HResult = unchecked((int)0x80131904);
        }

        public SqlErrorCollection Errors { get; }

        public int Number => Errors.Count > 0 ? Errors[0].Number : 0;

        public byte Class => Errors.Count > 0 ? Errors[0].Class : (byte)0;

        public byte State => Errors.Count > 0 ? Errors[0].State : (byte)0;

        public int LineNumber => Errors.Count > 0 ? Errors[0].LineNumber : 0;

        public string Procedure => Errors.Count > 0 ? Errors[0].Procedure : null;

        public string Server => Errors.Count > 0 ? Errors[0].Server : null;

        /// <summary>
        /// The SqlException for an error of Npgsql; any other exception is given back as it is.
        /// A PostgreSQL (server) error carries no inner exception, as on SQL Server; a client error
        /// (network, timeout) keeps its cause as the inner exception. The SQLSTATE is in Data["SqlState"].
        /// A second command on a connection whose reader is open gives InvalidOperationException, as on
        /// SQL Server without Multiple Active Result Sets.
        /// </summary>
        internal static Exception From(Exception exception, string server = null)
        {
            if (exception is NpgsqlOperationInProgressException busy)
            {
                return new InvalidOperationException("There is already an open DataReader associated with this Connection which must be closed first.", busy);
            }
            if (exception is PostgresException postgres)
            {
                (int number, byte errorClass, string message) = Map(postgres);
                int lineNumber = LineOf(postgres.BatchCommand?.CommandText, postgres.Position);
                // Procedure holds PostgreSQL's Routine, which names a function in the server's own
                // source rather than a stored procedure as on SQL Server. State is fixed at 1
                // here, and at 0 for client errors.
                var error = new SqlError(number, 1, errorClass, server, message, postgres.Routine, lineNumber);
                // Each exception built here carries exactly one SqlError, whereas SQL Server can
                // return several for one batch.
                var sqlException = new SqlException(message, new SqlErrorCollection(error), null);
                sqlException.Data["SqlState"] = postgres.SqlState;
                return sqlException;
            }
            if (exception is NpgsqlException client)
            {
                int number;
                byte errorClass;
                if (client.InnerException is TimeoutException || client.InnerException?.InnerException is TimeoutException)
                {
                    number = -2;
                    errorClass = 11;
                }
                else if (client.InnerException is SocketException || client.InnerException is IOException)
                {
                    number = 53;
                    errorClass = 20;
                }
                else
                {
                    number = 0;
                    errorClass = 20;
                }
                var error = new SqlError(number, 0, errorClass, server, client.Message, null, 0);
                return new SqlException(client.Message, new SqlErrorCollection(error), client.InnerException);
            }
            return exception;
        }

        /// <summary>Runs the action; an error of Npgsql comes out as From gives it, for the connection's data source.</summary>
        internal static T Run<T>(Func<T> action, SqlConnection connection)
        {
            try
            {
                return action();
            }
            catch (NpgsqlException e)
            {
                throw From(e, connection?.DataSource);
            }
        }

        internal static void Run(Action action, SqlConnection connection)
        {
            try
            {
                action();
            }
            catch (NpgsqlException e)
            {
                throw From(e, connection?.DataSource);
            }
        }

        internal static async Task<T> RunAsync<T>(Func<Task<T>> action, SqlConnection connection)
        {
            try
            {
                return await action().ConfigureAwait(false);
            }
            catch (NpgsqlException e)
            {
                throw From(e, connection?.DataSource);
            }
        }

        internal static async Task RunAsync(Func<Task> action, SqlConnection connection)
        {
            try
            {
                await action().ConfigureAwait(false);
            }
            catch (NpgsqlException e)
            {
                throw From(e, connection?.DataSource);
            }
        }

        private static (int, byte, string) Map(PostgresException e)
        {
            string text = e.MessageText;
            switch (e.SqlState)
            {
                case "28P01":
                case "28000": return (18456, 14, text);
                case "3D000": return (4060, 11, text);
                case "23505": return (2627, 14, text);
                case "23503": return (547, 16, text);
                case "23502": return (515, 16, text);
                case "22001": return (2628, 16, text);
                case "22012": return (8134, 16, text);
                case "22003": return (8115, 16, text);
                case "22P02": return (245, 16, text);
                case "42P01": return (208, 16, text);
                case "42703": return (207, 16, text);
                case "42883": return (195, 15, text);
                case "42601": return (102, 15, text);
                case "42501": return (229, 14, text);
                case "42710": return (15025, 16, text);
                case "42P07": return (2714, 16, text);
                case "42P04": return (1801, 16, text);
                case "40P01": return (1205, 13, text);
                case "57014": return (0, 11, "Operation cancelled by user. " + text);
                case "57P01":
                case "57P02": return (596, 21, text);
                case "P0001": return (50000, 16, text);
                default:
                    // An unlisted SQLSTATE gets number 0 where SQL Server would give a specific
                    // number. The class is 20 only for FATAL or PANIC severity, and 16 otherwise.
                    return (0, e.Severity == "FATAL" || e.Severity == "PANIC" ? (byte)20 : (byte)16, text);
            }
        }

        private static int LineOf(string sql, int position)
        {
            if (string.IsNullOrEmpty(sql) || position <= 0)
            {
                return 0;
            }
            int line = 1;
            for (int i = 0; i < position - 1 && i < sql.Length; i++)
            {
                if (sql[i] == '\n')
                {
                    line++;
                }
            }
            return line;
        }
    }

    public sealed class SqlError
    {
        internal SqlError(int number, byte state, byte errorClass, string server, string message, string procedure, int lineNumber)
        {
            Number = number;
            State = state;
            Class = errorClass;
            Server = server;
            Message = message;
            Procedure = procedure;
            LineNumber = lineNumber;
        }

        public int Number { get; }

        public byte State { get; }

        public byte Class { get; }

        public string Server { get; }

        public string Message { get; }

        public string Procedure { get; }

        public int LineNumber { get; }

        public string Source => "Core Microsoft SqlClient Data Provider";

        public override string ToString() => typeof(SqlException).FullName + ": " + Message;
    }

    public sealed class SqlErrorCollection : ICollection
    {
        private readonly SqlError[] errors;

        internal SqlErrorCollection(params SqlError[] errors)
        {
            this.errors = errors;
        }

        public SqlError this[int index] => errors[index];

        public int Count => errors.Length;

        bool ICollection.IsSynchronized => false;

        object ICollection.SyncRoot => this;

        public void CopyTo(Array array, int index) => errors.CopyTo(array, index);

        public IEnumerator GetEnumerator() => errors.GetEnumerator();
    }
}
