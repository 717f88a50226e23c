/*
 * Runs a DbCommandExtended's command on a task and maps its rows into T models through Initialize.
 * Cancellation is read from the command itself: a failed execution is swallowed when IsCancelled
 * is set, and the task then yields null instead of a list.
 */
using Brivitro.Data.Sql.Base.Commands.Executing;
using Brivitro.Model.Data.Interfaces.Initialization.DataRow;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDataRow
{
    public static class DbCommandExtendedExecuteExtensions
    {
        public static Task<List<T>> ExecuteForObjects<T>(this DbCommandExtended command) where T : IInitializable, new()
        {
            return Task.Factory.StartNew(() =>
            {
                DataTable dataTable = null;
                try
                {
                    dataTable = command.Command.Execute();
                }
                catch (Exception)
                {
                    if (!command.IsCancelled)
                        throw;
                }

                var models = new List<T>();
                // Null here means the command was cancelled or produced no table, so callers must
                // tell null apart from an empty list, which means zero rows.
                if (dataTable == null || command.IsCancelled)
                    return null;

                try
                {
                    foreach (System.Data.DataRow row in dataTable.Rows)
                    {
                        var model = new T();
                        model.Initialize(row);
                        models.Add(model);
                    }
                }
                catch (Exception ex)
                {
                    Extensions.DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Loading data exception.", ex);
                    throw;
                }

                return models;
            });
        }
    }
}
