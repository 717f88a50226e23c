/*
 * Inserts a module for the Oracle provider by filling a command obtained from the shared base
 * class and reading the new key back from an output parameter. The base receives the
 * "Manipulation.Modules" group name, and GetCommand receives the calling method through
 * reflection, so the command it builds depends on both.
 */
using Brivitro.Data.Base.Interfaces.Manipulation.Modules;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Modules;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Oracle.Commands.Manipulation.Modules
{
    public class ModulesCommandsBase<ConnectionType> : Sql.Base.Commands.Manipulation.Modules.ModulesCommandsBase<ConnectionType>, IModulesCommands
        where ConnectionType : DbConnection, new()
    {
        public ModulesCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.Modules")
        {
        }
        public int? InsertModule(int databaseId, string title, string description, string descriptionSearch, string erdLinkStyle, bool erdShowTypes, DbTransaction transaction = null)
        {
            DbParameter resultValue = null;
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("title", title)
                .AddParameter("description", description)
                .AddParameter("description_search", descriptionSearch)
                .AddParameter("erd_link_style", erdLinkStyle)
                .AddParameter("erd_show_types", erdShowTypes)
                .AddOutputIntParameter(out resultValue, "result_value")
                .ExecuteNonQueryManaged();
            // The output parameter holds a value only after ExecuteNonQueryManaged has run the
            // command, so it is read here last, and GetIntValue yields an int?.
            return resultValue.GetIntValue();
        }
    }
}
