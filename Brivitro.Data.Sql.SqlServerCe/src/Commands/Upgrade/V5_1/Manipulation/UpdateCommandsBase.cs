/*
 * Adapts the base update commands for this provider: each of the four description-search updates
 * calls the base method with the same id, text and transaction, but with useSuffix forced to true.
 * The constructor gives the base the fixed name "Upgrade.V5_1.Manipulation".
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces;
using Brivitro.Data.Base.Interfaces.Upgrade.V5_1.Manipulation;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Sql.SqlServerCe.Commands.Upgrade.V5_1.Manipulation
{
	public class UpdateCommandsBase<ConnectionType> : Brivitro.Data.Sql.Base.Commands.Upgrade.V5_1.Manipulation.UpdateCommandsBase<ConnectionType>, IUpdateCommands
		where ConnectionType : DbConnection, new()
	{
		public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, @"Upgrade.V5_1.Manipulation")
		{ }

		public override void UpdateDocumentationDescriptionSearch(int documentationId, string descriptionSearch, DbTransaction transaction = null, bool useSuffix = false)
		{
			// The caller's useSuffix value is ignored and true always reaches the base; the three
			// overrides below follow the same pattern for modules, tables and procedures.
			base.UpdateDocumentationDescriptionSearch(documentationId, descriptionSearch, transaction, true);
		}

		public override void UpdateModuleDescriptionSearch(int moduleId, string descriptionSearch, DbTransaction transaction = null, bool useSuffix = false)
		{
			base.UpdateModuleDescriptionSearch(moduleId, descriptionSearch, transaction, true);
		}

		public override void UpdateTableDescriptionSearch(int tableId, string descriptionSearch, DbTransaction transaction = null, bool useSuffix = false)
		{
			base.UpdateTableDescriptionSearch(tableId, descriptionSearch, transaction, true);
		}

		public override void UpdateProcedureDescriptionSearch(int procedureId, string descriptionSearch, DbTransaction transaction = null, bool useSuffix = false)
		{
			base.UpdateProcedureDescriptionSearch(procedureId, descriptionSearch, transaction, true);
		}
	}
}
