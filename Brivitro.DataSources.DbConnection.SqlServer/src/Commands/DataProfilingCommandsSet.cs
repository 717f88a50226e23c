/*
 * Supplies the SQL Server pieces of data profiling: bracket-quoted and escaped identifiers, a TOP
 * clause and a table-sampling clause. GetObjectSampleData passes these as custom parameters into
 * the command it gets from GetCommand. Before querying, it asks the server which columns are
 * encrypted and flags the matching ProfilingField entries. It then checks whether the table is
 * memory-optimized, and if so adds no sampling clause. The metadata lookups swallow every
 * exception and fall back to false or an empty list, so a failed lookup does not stop sampling.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Tools;
using Microsoft.Data.SqlClient;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.DataSources.DbConnection.SqlServer.Commands
{
    public class DataProfilingCommandsSet : DataProfilingCommandsSetBase<SqlConnection>
    {
        public DataProfilingCommandsSet(ConfigurationDataBase configurationData) : base(configurationData)
        {
        }

        /// <summary>
        /// Doubles each closing bracket, which is the T-SQL rule for text inside [ ]. A null name
        /// stays null, and interpolating it gives "[]".
        /// </summary>
        private static string EscapeIdentifier(string name)
        {
            return name?.Replace("]", "]]");
        }

        protected override string GetFieldName(string fieldName)
        {
            return $"[{EscapeIdentifier(fieldName)}]";
        }

        /// <summary>
        /// Example: schema "dbo" and name "a]b" give "[dbo].[a]]b]", while a null or empty schema
        /// gives just "[a]]b]".
        /// </summary>
        protected override string GetObjectName(string objectSchema, string objectName)
        {
            if (!string.IsNullOrEmpty(objectSchema))
            {
                return $"[{EscapeIdentifier(objectSchema)}].[{EscapeIdentifier(objectName)}]";
            }
            return $"[{EscapeIdentifier(objectName)}]";
        }

        /// <summary>
        /// A maxResults of 50 gives "TOP (50)", and null gives an empty string, so nothing is
        /// inserted for that part.
        /// </summary>
        protected override string GetMaxResultsQueryPart(int? maxResults)
        {
            if (maxResults.HasValue)
            {
                return $"TOP ({maxResults})";
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Returns a fixed 10000-row sample with NOLOCK for tables and nothing for views. The
        /// percent and maxResults arguments do not change the result.
        /// </summary>
        public override string GetTableSample(double tablesamplePercent, bool objectIsView, int? maxResults)
        {
            if (!objectIsView)
            {
                return "TABLESAMPLE(10000 ROWS) WITH (NOLOCK)";
            }

            return string.Empty;
        }

        /// <summary>
        /// A null or false scalar counts as not memory-optimized, and any exception, including
        /// cancellation, also yields false.
        /// </summary>
        public async Task<bool> CheckIfTableMemoryOptimized(string objectSchema, string objectName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            try
            {
                var command = GetCommand(MethodName.GetMethodName(), transaction)
                              .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName));
                var result = await command.ExecuteScalarManagedAsync<bool?>(cancellationToken);
                return (result == true);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Any failure returns an empty list instead of throwing, which GetObjectSampleData treats
        /// as no encrypted columns.
        /// </summary>
        public override async Task<List<string>> GetEncryptedColumns(string objectSchema, string objectName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            try
            {
                var command = GetCommand(MethodName.GetMethodName(), transaction)
                              .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName));
                return await command.ExecuteForValuesAsync<string>(cancellationToken);
            }
            catch
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// The column name is passed as given, while the object name is bracket-escaped. A null or
        /// zero count means not encrypted, 1 or more means encrypted, and exceptions also give
        /// false.
        /// </summary>
        public override async Task<bool> CheckIfColumnIsEncrypted(string columnFieldName, string objectSchema, string objectName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            try
            {
                var command = GetCommand(MethodName.GetMethodName(), transaction)
                              .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                              .AddCustomParameter("COLUMN_NAME", columnFieldName);
                var result = await command.ExecuteScalarManagedAsync<int?>(cancellationToken);
                return (result > 0);
            }
            catch
            {
                return false;
            }
        }

        public override async Task<SampleData> GetObjectSampleData(string objectSchema, string objectName, List<ProfilingField> fieldNames, int? maxResults, CancellationToken cancellationToken, long rowsCount, DbTransaction transaction = null, bool objectIsView = false, bool returnOnlyNotNullValues = false)
        {
            var encryptedColumns = await GetEncryptedColumns(objectSchema, objectName, cancellationToken, transaction);

            // Columns are matched by exact, case-sensitive string equality, and only the first
            // field with a matching name is flagged. Marking happens before GetFieldNames and
            // GetNotNullQueryPart receive fieldNames, so both see the updated IsEncrypted flags.
            if (encryptedColumns != null && encryptedColumns.Any())
            {
                foreach (string column in encryptedColumns)
                {
                    var item = fieldNames.Where(x => x.FieldName == column).FirstOrDefault();
                    if (item != null)
                    {
                        item.IsEncrypted = true;
                    }
                }
            }

            string fieldName = GetFieldNames(fieldNames);
            var result = new SampleData()
            {
                FieldNames = fieldNames.Select(x => x.FieldName).ToArray()
            };

            // The computed percent only reaches GetTableSample, whose SQL Server output does not
            // depend on it.
            double tablesamplePercent = TableSample.GetSamplePercent(rowsCount, rowsToReturnCount);
            var command = GetCommand(MethodName.GetMethodName(), transaction)
                          .AddCustomParameter("MAX_RESULTS_QUERY_PART", GetMaxResultsQueryPart(maxResults))
                          .AddCustomParameter("FIELD_NAME", fieldName)
                          .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                          .AddCustomParameter("NOT_NULL_RESULTS_QUERY_PART", GetNotNullQueryPart(fieldNames, returnOnlyNotNullValues));

            // A memory-optimized table gets an empty TABLESAMPLE value. Otherwise a regular table
            // gets "TABLESAMPLE(10000 ROWS) WITH (NOLOCK)" and a view gets an empty string. The
            // parameter is added in every case.
            bool tableMemoryOptimized = await CheckIfTableMemoryOptimized(objectSchema, objectName, cancellationToken, transaction);
            string tableSample = string.Empty;
            if (!tableMemoryOptimized)
            {
                tableSample = GetTableSample(tablesamplePercent, objectIsView, maxResults);
            }
            command.AddCustomParameter("TABLESAMPLE", tableSample);
            var rawData = await command.ExecuteForObjectsAsync<InitializableRawData>(cancellationToken);
            // Each returned row becomes an object array, in the order the rows were read.
            result.Values = rawData.Select(x => x.Data.ToArray()).ToArray();
            return result;
        }
    }
}
