/*
 * Declares the 5.1 data steps: version row handling, and writing a description-search string for a
 * documentation, module, table or procedure record by its id.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V5_1.Manipulation
{
	public interface IUpdateCommands
	{
		void AddVersionRow(DbTransaction transaction);
		void SetVersionAsStable(DbTransaction transaction);
		/// <summary>
		/// The four description-search updates share one shape. The useSuffix flag defaults to
		/// false and follows the optional transaction, so setting the flag alone needs a named
		/// argument.
		/// </summary>
		void UpdateDocumentationDescriptionSearch(int documentationId, string descriptionSearch, DbTransaction transaction = null, bool useSuffix = false);
		void UpdateModuleDescriptionSearch(int moduleId, string descriptionSearch, DbTransaction transaction = null, bool useSuffix = false);
		void UpdateTableDescriptionSearch(int tableId, string descriptionSearch, DbTransaction transaction = null, bool useSuffix = false);
		void UpdateProcedureDescriptionSearch(int procedureId, string descriptionSearch, DbTransaction transaction = null, bool useSuffix = false);
	}
}
