/*
 * Oracle override for inserting a relation between two tables, passing the primary-key side and
 * foreign-key side table ids, name and description to the command for the
 * "Manipulation.Tables.Relations" group and returning the id from the output parameter.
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
    public class RelationsCommandsBase<ConnectionType> : Sql.Base.Commands.Manipulation.Tables.RelationsCommandsBase<ConnectionType>, IRelationsCommands
        where ConnectionType : DbConnection, new()
    {
        public RelationsCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.Tables.Relations")
        {
        }

        public override int? InsertRelation(ObjectRelation item, DbTransaction transaction = null)
        {
            DbParameter parameter = null;
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("pk_table_id", item.TablePkId)
                .AddParameter("fk_table_id", item.TableFkId)
                .AddParameter("name", item.Name)
                .AddParameter("description", item.Description)
                .AddOutputIntParameter(out parameter, "result_value")
                .ExecuteNonQueryManaged();
            // Read only after ExecuteNonQueryManaged, because output parameters are filled during
            // execution; GetIntValue turns the value into an int?.
            return parameter.GetIntValue();
        }
    }
}
