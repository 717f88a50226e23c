/*
 * Reads the parameter rows of one procedure into ParameterObject lists through the command
 * pipeline inherited from CommandsBase. GetParameters fetches the command for itself, binds the
 * procedure id and the optional status to leave out, applies the custom select fields and maps
 * each row. GetParametersDoc only forwards to it with a fixed status.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Select.Procedures;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Procedures.Parameters;

namespace Brivitro.Data.Sql.Base.Commands.Select.Procedures
{
    /// <summary>
    /// Base class for creating new class with specific database.
    /// </summary>
    /// <seealso cref="IParametersCommands" />
    public class ParametersCommandsBase<ConnectionType> : Common.CommandsBase<ConnectionType>,
        IParametersCommands
            where ConnectionType : DbConnection, new()
    {
        public ParametersCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Select.Procedures.Parameters")
        {
        }

        #region Public methods
        public List<ParameterObject> GetParameters(int procedureId, string notWithStatus = null,
            DbTransaction transaction = null)
        {
            // GetCurrentMethod returns GetParameters itself, so calls that arrive through
            // GetParametersDoc use the same command. A null notWithStatus is handed to
            // AddParameter as null.
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("procedure_id", procedureId)
                .AddParameter("not_status", notWithStatus)
                .SetCustomFieldsForSelect()
                .ExecuteForObjects<ParameterObject>();
        }

        public List<ParameterObject> GetParametersDoc(int procedureId, DbTransaction transaction = null)
        {
            // Always leaves out status "D" and forwards the caller's transaction unchanged.
            return GetParameters(procedureId, "D", transaction);
        }
        #endregion
    }
}
