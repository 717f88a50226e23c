/*
 * Queries unique constraints of a table. Both methods get their command from the inherited
 * GetCommand, keyed by the method now running and the optional transaction. They bind the table id
 * and an optional status filter, set the select fields, and map the rows to objects. They differ
 * only in the select-fields string and in the object type the rows are mapped to.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Select.Tables;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Tables.Constraints;

namespace Brivitro.Data.Sql.Base.Commands.Select.Tables
{
    /// <summary>
    /// Contain methods for querying Constraints.
    /// </summary>
    /// <typeparam name="ConnectionType">Type of DbConnection.</typeparam>
    public class ConstraintsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IConstraintsCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Gives the base class the "Select.Tables.Constraints" group name that this class's
        /// commands live under.
        /// </summary>
        public ConstraintsCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(
            configurationData, "Select.Tables.Constraints")
        {
        }

        public List<UniqueConstraintObject> GetUniqueConstraints(int tableId, string notWithStatus = null,
            DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("table_id", tableId)
                .AddParameter("not_status", notWithStatus)
                .SetCustomFieldsForSelect("");
            return command.ExecuteForObjects<UniqueConstraintObject>();
        }

        /// <summary>
        /// Same parameters as GetUniqueConstraints, but with select fields "uc". Rows map to
        /// UniqueConstraintWithColumnObject.
        /// </summary>
        public List<UniqueConstraintWithColumnObject> GetUniqueConstraintsWithColumns(int tableId,
            string notWithStatus = null, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("table_id", tableId)
                .AddParameter("not_status", notWithStatus)
                .SetCustomFieldsForSelect("uc");
            return command.ExecuteForObjects<UniqueConstraintWithColumnObject>();
        }
    }
}
