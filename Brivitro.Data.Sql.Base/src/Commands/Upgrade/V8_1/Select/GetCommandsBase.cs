/*
 * Looks up a custom field class id by its code for the V8_1 upgrade. It runs the command selected
 * through the method's own MethodBase, binds the code as parameter custom_field_class_code, and
 * reads the scalar as a nullable int.
 */
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V8_1.Select
{
    public class GetCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, Data.Base.Interfaces.Upgrade.V8_1.Select.IGetCommands
        where ConnectionType : DbConnection, new()
    {
        public GetCommandsBase(ConfigurationDataBase configurationData, string connectionString): base(configurationData, "Upgrade.V8_1.Select")
        {}

        /// <summary>
        /// Its shape, a string and a transaction in and an int? out, is what the V8_1 upgrade
        /// passes as a lookup delegate to its update steps.
        /// </summary>
        public int? GetCustomFieldClassId(string customFieldClassCode, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction, false).AddParameter("custom_field_class_code", customFieldClassCode).ExecuteScalarManaged<int?>();
        }
    }
}
