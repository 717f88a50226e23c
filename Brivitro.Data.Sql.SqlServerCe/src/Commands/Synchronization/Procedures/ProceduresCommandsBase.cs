/*
 * Procedure synchronization commands bound to the "Synchronization.Procedures.Procedures" command
 * set. Both overrides pass their arguments straight to the base class except useSuffix, which is
 * always sent as true. Callers therefore cannot select the other form through this type.
 */
using System.Data.Common;
using System.Data.SqlServerCe;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Synchronization.Procedures;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.SqlServerCe.Helpers;

namespace Brivitro.Data.Sql.SqlServerCe.Commands.Synchronization.Procedures
{
    public class ProceduresCommandsBase<ConnectionType> : Base.Commands.Synchronization.Procedures.ProceduresCommandsBase<ConnectionType>
        , IProceduresCommands
        where ConnectionType : DbConnection, new()
    {
        public ProceduresCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData,
                  "Synchronization.Procedures.Procedures")
        {
        }

        /// <summary>
        /// The caller's useSuffix is ignored; the base update always receives true.
        /// </summary>
        public override void UpdateProcedure(int procedureId, ProcedureForSynchronization item, DbTransaction transaction, bool useSuffix = false)
        {
            base.UpdateProcedure(procedureId, item, transaction, true);
        }

        /// <summary>
        /// Returns the base result as it is, including a null id; useSuffix is forced to true.
        /// </summary>
        public override int? InsertProcedure(ProcedureForSynchronization item, bool isProjectFile = false, DbTransaction transaction = null, bool useSuffix = false)
        {
            return base.InsertProcedure(item, isProjectFile, transaction, true);
        }
    }
}
