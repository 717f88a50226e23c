/*
 * Executes a command into a DataTable and turns each row into a new T by calling its Initialize
 * method, keeping row order.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DataRow;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDataRow
{
    public static class DbCommandExecuteExtensions
    {
        /// <summary>
        /// Executes command that returns results as DataRow.
        /// </summary>
        public static List<T> ExecuteForObjects<T>(this DbCommand command) where T : IInitializable, new()
        {
            DataTable dataTable = command.Execute();
            var models = new List<T>();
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
                // Only row initialization is wrapped here, because failures from Execute arrive
                // already wrapped. The helper always throws and names the caller of
                // ExecuteForObjects, so the bare throw is not reached.
                Extensions.DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Loading data exception.", ex);
                throw;
            }
            return models;
        }
    }
}
