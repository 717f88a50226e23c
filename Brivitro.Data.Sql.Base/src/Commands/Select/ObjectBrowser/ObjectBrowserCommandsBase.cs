using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Select.ObjectBrowser;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Common.Objects;

namespace Brivitro.Data.Sql.Base.Commands.Select.ObjectBrowser
{
    /// <summary>
    /// Queries that feed the navigation menu. They use the "Select.ObjectBrowser" section name.
    /// </summary>
    public class ObjectBrowserCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IObjectBrowserCommands
        where ConnectionType : DbConnection, new()
    {
        public ObjectBrowserCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Select.ObjectBrowser")
        {
        }

        /// <summary>
        /// databaseId defaults to null, and a null value is bound as "database_id" without being
        /// replaced.
        /// </summary>
        public List<ObjectForMenuObject> GetObjectsByDatabaseId(int? databaseId = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteForObjects<ObjectForMenuObject>();
        }

        /// <summary>
        /// The list is joined into one comma-separated value, for example [1, 4] becomes "1,4".
        /// A null list is treated as an empty list and becomes an empty value.
        /// </summary>
        public List<ObjectForMenuObject> GetObjectsByDatabaseIDs(List<int> databaseIDs = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("database_IDs", string.Join(",", databaseIDs ?? new List<int>()))
                .ExecuteForObjects<ObjectForMenuObject>();
        }

        /// <summary>
        /// The procedure ID is bound under the generic "object_id" name, the same name the view
        /// variant uses.
        /// </summary>
        public List<ObjectIdWithType> GetObjectRelatedObjectsByProcedureId(int procedureId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", procedureId)
                .ExecuteForObjects<ObjectIdWithType>();
        }

        /// <summary>
        /// Gets objects which are related to view
        /// </summary>
        /// <param name="viewId">View object ID</param>
        /// <returns>List of objects</returns>
        public List<ObjectIdWithType> GetObjectRelatedObjectsByViewId(int viewId, DbTransaction transaction = null)
        {
            // Uses the same parameter name and result model as the procedure variant, so both
            // return ObjectIdWithType rows.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", viewId)
                .ExecuteForObjects<ObjectIdWithType>();
        }

        /// <summary>
        /// Gets objects which are related to process
        /// </summary>
        /// <param name="processId">Process object ID</param>
        /// <returns>List of objects</returns>
        public List<ObjectIdWithType> GetObjectRelatedTableIDsByProcessScript(int processId, DbTransaction transaction = null)
        {
            // Unlike the two methods above, this one binds "process_id" rather than "object_id".
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processId)
                .ExecuteForObjects<ObjectIdWithType>();
        }
    }
}
