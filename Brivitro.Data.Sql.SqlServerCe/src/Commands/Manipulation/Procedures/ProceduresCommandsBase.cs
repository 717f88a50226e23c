/*
 * Adapts the shared procedure manipulation commands to this provider under the command group
 * "Manipulation.Procedures.Procedures". Both update overrides forward their item and transaction
 * to the base class with useSuffix forced to true.
 */
using System.Data.Common;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Procedures;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Procedures;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Sql.SqlServerCe.Commands.Manipulation.Procedures
{
    public class ProceduresCommandsBase<ConnectionType> : Data.Sql.Base.Commands.Manipulation.Procedures.ProceduresCommandsBase<ConnectionType>,
        IProceduresCommands
        where ConnectionType : DbConnection, new()
    {
        public ProceduresCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.Procedures.Procedures")
        {
        }

        public override void UpdateProcedureInformation(ObjectIdTitleDescriptionCustomFields item,
            DbTransaction transaction = null, bool useSuffix = false)
        {
            base.UpdateProcedureInformation(item, transaction: transaction, useSuffix: true);
        }

        /// <summary>
        /// The caller's useSuffix value has no effect here, because true is always passed on.
        /// </summary>
        public override void UpdateProcedureInformationWithCustomFields(Procedure item, DbTransaction transaction = null,
            bool useSuffix = false)
        {
            base.UpdateProcedureInformationWithCustomFields(item, transaction: transaction, useSuffix: true);
        }
    }
}
