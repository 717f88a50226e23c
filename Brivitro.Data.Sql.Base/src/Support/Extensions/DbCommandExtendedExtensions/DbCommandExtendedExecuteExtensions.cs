/*
 * Runs the wrapped command on a thread-pool task and turns each returned row into a new T
 * initialized from it. The task yields null when no table comes back or the command was cancelled.
 * Row-mapping errors go to the shared DbCommandExecuteExtensions helper, then are rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Brivitro.Data.Base.Commands.Results.Base.Interfaces;
using Brivitro.Data.Sql.Base.Commands.Executing;

namespace Brivitro.Data.Sql.Base.Support.Extensions.DbCommandExtendedExtensions
{
    public static class DbCommandExtendedExecuteExtensions
    {
        public static Task<List<T>> ExecuteForObjects<T>(this DbCommandExtended command)
            where T : IInitializable, new()
        {
            return Task.Factory.StartNew(() =>
            {
                DataTable dt = null;
                try
                {
                    dt = command.Command.Execute();
                }
                catch (Exception)
                {
                    // An execution error is swallowed only after cancellation, so a cancelled
                    // query ends in a null result instead of a faulted task.
                    if (!command.IsCancelled)
                        throw;
                }

                var list = new List<T>();
                // Null means no result, unlike an empty list returned for a table with zero rows.
                if (dt == null || command.IsCancelled)
                    return null;
                try
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        var modelElement = new T();
                        modelElement.Initialize(dr);
                        list.Add(modelElement);
                    }
                }
                catch (Exception e)
                {
                    DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Loading data exception.", e, 0);
                    // Rethrowing keeps the task faulted even if the helper call returns normally.
                    throw;
                }
                return list;
            });
        }
    }
}
