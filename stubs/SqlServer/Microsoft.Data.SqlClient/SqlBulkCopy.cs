// Stand-in for SQL Server's client (SqlBulkCopy, SqlBulkCopyOptions, SqlRowsCopiedEventArgs), handing
// on to PostgreSQL: writes the rows of a DataTable with COPY ... FROM STDIN. Columns are matched to the
// destination's by name; identity and sequence-default columns get their generated values (as SQL
// Server does without KeepIdentity); TableLock locks the table for the transaction.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Npgsql;

namespace Microsoft.Data.SqlClient
{
    [Flags]
    public enum SqlBulkCopyOptions
    {
        Default = 0,
        KeepIdentity = 1,
        CheckConstraints = 2,
        TableLock = 4,
        KeepNulls = 8,
        FireTriggers = 16,
        UseInternalTransaction = 32,
    }

    public class SqlRowsCopiedEventArgs : EventArgs
    {
        public SqlRowsCopiedEventArgs(long rowsCopied)
        {
            RowsCopied = rowsCopied;
        }

        public long RowsCopied { get; }

        public bool Abort { get; set; }
    }

    public delegate void SqlRowsCopiedEventHandler(object sender, SqlRowsCopiedEventArgs e);

    public sealed class SqlBulkCopy : IDisposable
    {
        private readonly SqlConnection connection;
        private readonly SqlBulkCopyOptions options;
        private readonly SqlTransaction transaction;

        public SqlBulkCopy(SqlConnection connection, SqlBulkCopyOptions copyOptions, SqlTransaction externalTransaction)
        {
            this.connection = connection ?? throw new ArgumentNullException(nameof(connection));
            options = copyOptions;
            // No check is made on the options here; SqlClient throws ArgumentException when
            // UseInternalTransaction comes with an external transaction.
            transaction = externalTransaction;
        }

        /// <summary>Seconds; kept for the callers, PostgreSQL's COPY runs under the connection's settings.</summary>
        public int BulkCopyTimeout { get; set; } = 30;

        public string DestinationTableName { get; set; }

        /// <summary>
        /// Any value is kept here, and zero or less means no notification; SqlClient throws
        /// ArgumentOutOfRangeException for a negative value.
        /// </summary>
        public int NotifyAfter { get; set; }

        public event SqlRowsCopiedEventHandler SqlRowsCopied;

        /// <summary>
        /// An Abort set in SqlRowsCopied cancels the COPY (nothing of it stays) and throws
        /// OperationAbortedException.
        /// </summary>
        public void WriteToServer(DataTable table)
        {
            if (string.IsNullOrEmpty(DestinationTableName))
            {
                throw new InvalidOperationException("The DestinationTableName property must be set before calling this method.");
            }
            bool opened = false;
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
                opened = true;
            }
            try
            {
                NpgsqlConnection inner = connection.Inner;
                string target = DestinationTableName.Replace("[", "\"").Replace("]", "\"");
                Dictionary<string, bool> destination = DestinationColumns(inner, target);
                // With no ColumnMappings, SqlClient pairs source and destination columns by
                // ordinal. Here a source column whose name the destination lacks is dropped
                // without error, and an error comes only when no column matches.
                var columns = table.Columns.Cast<DataColumn>()
                    .Where(c => destination.TryGetValue(c.ColumnName, out bool generated)
                        && (!generated || (options & SqlBulkCopyOptions.KeepIdentity) != 0))
                    .ToList();
                if (columns.Count == 0)
                {
                    throw new InvalidOperationException("The given ColumnMapping does not match up with any column in the source or destination.");
                }
                // Only KeepIdentity and TableLock are read; CheckConstraints, FireTriggers,
                // KeepNulls and UseInternalTransaction change nothing here. Without an external
                // transaction no lock is taken, whereas SqlClient takes a bulk update lock for the
                // copy either way.
                if ((options & SqlBulkCopyOptions.TableLock) != 0 && transaction != null)
                {
                    using (var lockCommand = new NpgsqlCommand("LOCK TABLE " + target + " IN SHARE ROW EXCLUSIVE MODE", inner))
                    {
                        lockCommand.ExecuteNonQuery();
                    }
                }
                string copy = "COPY " + target + " (" + string.Join(", ", columns.Select(c => "\"" + destination.Keys.First(k => string.Equals(k, c.ColumnName, StringComparison.OrdinalIgnoreCase)) + "\"")) + ") FROM STDIN";
                long copied = 0;
                var writer = (NpgsqlCopyTextWriter)inner.BeginTextImport(copy);
                bool completed = false;
                try
                {
                    var line = new StringBuilder();
                    foreach (DataRow row in table.Rows)
                    {
                        if (row.RowState == DataRowState.Deleted)
                        {
                            continue;
                        }
                        line.Clear();
                        for (int i = 0; i < columns.Count; i++)
                        {
                            if (i > 0)
                            {
                                line.Append('\t');
                            }
                            line.Append(Text(row[columns[i]]));
                        }
                        line.Append('\n');
                        writer.Write(line.ToString());
                        copied++;
                        if (NotifyAfter > 0 && copied % NotifyAfter == 0)
                        {
                            var args = new SqlRowsCopiedEventArgs(copied);
                            SqlRowsCopied?.Invoke(this, args);
                            if (args.Abort)
                            {
                                // Cancel ends the COPY; the writer must not flush (dispose) after it.
                                writer.Cancel();
                                writer = null;
                                throw Aborted();
                            }
                        }
                    }
                    // Disposing the writer completes the COPY.
                    writer.Dispose();
                    completed = true;
                }
                finally
                {
                    // Any failure before completion cancels the COPY, so no part of it stays.
                    if (!completed && writer != null)
                    {
                        try
                        {
                            writer.Cancel();
                        }
                        catch (Exception)
                        {
                            // the COPY has already ended
                        }
                    }
                }
            }
            catch (NpgsqlException e)
            {
                throw SqlException.From(e, connection.DataSource);
            }
            finally
            {
                if (opened)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Close and Dispose do nothing here; in SqlClient they release the instance.
        /// </summary>
        public void Close()
        {
        }

        void IDisposable.Dispose()
        {
        }

        /// <summary>Column names of the destination; true for those the database generates.</summary>
        private static Dictionary<string, bool> DestinationColumns(NpgsqlConnection connection, string table)
        {
            var columns = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
            using (var command = new NpgsqlCommand(
                "SELECT a.attname, a.attidentity <> '' OR coalesce(pg_get_expr(d.adbin, d.adrelid), '') LIKE 'nextval(%' " +
                "FROM pg_attribute a LEFT JOIN pg_attrdef d ON d.adrelid = a.attrelid AND d.adnum = a.attnum " +
                "WHERE a.attrelid = to_regclass(@table) AND a.attnum > 0 AND NOT a.attisdropped ORDER BY a.attnum", connection))
            {
                command.Parameters.AddWithValue("table", table);
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        columns[reader.GetString(0)] = reader.GetBoolean(1);
                    }
                }
            }
            if (columns.Count == 0)
            {
                throw new InvalidOperationException("Cannot access destination table '" + table + "'.");
            }
            return columns;
        }

        // COPY's text format: \N for NULL; backslash, tab and line breaks escaped.
        private static string Text(object value)
        {
            switch (value)
            {
                // Null is written as \N whatever the options, so the column stays null; SqlClient,
                // without KeepNulls, puts the destination's default value in its place.
                case null:
                case DBNull _:
                    return "\\N";
                case bool b:
                    return b ? "t" : "f";
                case DateTime d:
                    return d.ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture);
                case DateTimeOffset o:
                    return o.ToString("yyyy-MM-dd HH:mm:ss.ffffffzzz", CultureInfo.InvariantCulture);
                case byte[] bytes:
                    return "\\\\x" + BitConverter.ToString(bytes).Replace("-", string.Empty);
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture)
                        .Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
            }
        }

        // System.Data's OperationAbortedException (what SqlClient throws) has no public constructor, and
        // netstandard2.0 does not name it: it is taken from System.Data where the runtime has it (.NET
        // Framework, Mono).
        private static Exception Aborted()
        {
            const string message = "Operation aborted.";
            try
            {
                Type type = typeof(DataTable).Assembly.GetType("System.Data.OperationAbortedException", false);
                ConstructorInfo constructor = type?.GetConstructor(
                    BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(string), typeof(Exception) }, null);
                if (constructor != null)
                {
                    return (Exception)constructor.Invoke(new object[] { message, null });
                }
            }
            catch (Exception)
            {
                // no such type on this runtime
            }
            return new OperationCanceledException(message);
        }
    }
}
