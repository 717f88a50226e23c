/*
 * Runs the wrapped command's reader on a task started by Task.Factory.StartNew and turns each row
 * into a new T that initializes itself from the reader. The connection is opened and closed here
 * only when it was not already open, so a caller that opened it keeps it open afterwards.
 */
using Brivitro.Data.Sql.Base.Commands.Executing;
using Brivitro.Model.Data.Interfaces.Initialization.DataRow;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader
{
    public static class DbCommandExtendedExecuteExtensions
    {
        /// <summary>
        /// Unlike the DataRow version, this returns an empty list, not null, when cancelled, and it
        /// does not write an execution log.
        /// </summary>
        public static Task<List<T>> ExecuteForObjects<T>(this DbCommandExtended command) where T : Model.Data.Interfaces.Initialization.DbDataReader.IInitializable, new()
        {
            return Task.Factory.StartNew(() =>
            {
                var models = new List<T>();
                // Captured before opening, so the finally block closes only a connection that this
                // method opened itself.
                var shouldOpenAndClose = command.Command.IsConectionNotOpened();
                try
                {
                    if (shouldOpenAndClose)
                        command.Command.Connection.Open();

                    using (var reader = command.Command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var model = new T();
                            // Each model reads the row the reader is currently on, so the list
                            // gets one model per row.
                            model.Initialize(reader);
                            models.Add(model);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // When IsCancelled is true, errors are swallowed, including errors raised
                    // while the models were being built.
                    if (!command.IsCancelled)
                        Extensions.DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Loading data exception.", ex);
                }
                finally
                {
                    if (shouldOpenAndClose)
                        command.Command.Connection.Close();
                }
                // This is checked after the finally block, so a cancellation seen after all rows
                // were read still discards them.
                if (command.IsCancelled)
                    return new List<T>();
                return models;
            });
        }
    }
}
