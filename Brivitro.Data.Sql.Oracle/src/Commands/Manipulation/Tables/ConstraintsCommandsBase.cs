/*
 * Oracle override for inserting a unique or primary-key constraint: the item's fields become named
 * parameters of a command resolved from the "Manipulation.Tables.Constraints" group and the
 * current method, and the new id is read back from the "result_value" output parameter.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Tables;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Tables;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Oracle.Commands.Manipulation.Tables
{
    public class ConstraintsCommandsBase<ConnectionType> : Sql.Base.Commands.Manipulation.Tables.ConstraintsCommandsBase<ConnectionType>, IConstraintsCommands
        where ConnectionType : DbConnection, new()
    {
        public ConstraintsCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.Tables.Constraints")
        {
        }

        public override int? InsertUniqueConstraint(ObjectUniqueConstraint item, DbTransaction transaction = null)
        {
            DbParameter parameter = null;
            // IsPrimaryKey is a bool; once ConfigurationData has installed
            // SqlCommandExtensions.ParameterTranslator, that translator maps a bool to 1 or 0 and
            // a null Description to DBNull.Value.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", item.TableId)
                .AddParameter("source", item.Source)
                .AddParameter("name", item.Name)
                .AddParameter("description", item.Description)
                .AddParameter("primary_key", item.IsPrimaryKey)
                .AddOutputIntParameter(out parameter, "result_value")
                .ExecuteNonQueryManaged();
            return parameter.GetIntValue();
        }
    }
}
