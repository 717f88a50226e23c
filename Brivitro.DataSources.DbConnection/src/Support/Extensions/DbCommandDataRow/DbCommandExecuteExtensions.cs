/*
 * Runs a DbCommand through the Execute or ExecuteAsync helpers, which yield a DataTable, and maps
 * its rows to objects of a type that implements IInitializableDataRow. Each row gets a fresh
 * instance from the parameterless constructor, filled by its Initialize method. Mapping failures
 * go to ThrowExceptionWithCallerMethodName from the aliased extensions class, with a rethrow after
 * it.
 */
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using ExecuteExtensions = Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandExecuteExtensions;

namespace Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDataRow
{
    public static class DbCommandExecuteExtensions
    {
        public static async Task<List<T>> ExecuteForObjectsAsync<T>(this DbCommand command, CancellationToken cancellationToken) 
            where T : IInitializableDataRow, new()
        {
            // The command runs before the try block, so failures while executing it bypass the
            // helper below; only the row mapping is wrapped.
            var dataTable = await command.ExecuteAsync(cancellationToken);
            var output = new List<T>();
            try
            {
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    var o = new T();
                    o.Initialize(dataRow);
                    output.Add(o);
                }
            }
            catch (Exception exception)
            {
                ExecuteExtensions.ThrowExceptionWithCallerMethodName("Loading data exception.", exception);
                // If the helper returns instead of throwing, this rethrows the original exception
                // with its stack trace intact.
                throw;
            }

            return output;
        }

        public static async Task<T> ExecuteForObjectAsync<T>(this DbCommand command, CancellationToken cancellationToken) 
            where T : class, IInitializableDataRow, new()
        {
            var dataTable = await command.ExecuteAsync(cancellationToken);
            try
            {
                // No rows yields null rather than an exception; with several rows only the first
                // is mapped and the rest are ignored.
                if (dataTable.Rows.Count < 1)
                    return await Task.FromResult<T>(null);

                var dataRow = dataTable.Rows[0];
                var output = new T();
                output.Initialize(dataRow);
                return output;
            }
            catch (Exception exception)
            {
                ExecuteExtensions.ThrowExceptionWithCallerMethodName("Loading data exception.", exception);
                throw;
            }
        }

        public static List<T> ExecuteForObjects<T>(this DbCommand command) 
            where T : IInitializableDataRow, new()
        {
            var dataTable = command.Execute();
            var output = new List<T>();
            try
            {
                // Rows are mapped in table order, so the list follows the result order; an empty
                // table gives an empty list.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    var o = new T();
                    o.Initialize(dataRow);
                    output.Add(o);
                }
            }
            catch (Exception exception)
            {
                ExecuteExtensions.ThrowExceptionWithCallerMethodName("Loading data exception.", exception);
                throw;
            }

            return output;
        }
    }
}
