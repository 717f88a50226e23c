/*
 * Declares V6_0_1 data steps: adding a version row with release and marking it stable, both
 * requiring a transaction, plus four updates that each write a descriptionSearch string to one
 * documentation, module, table or procedure chosen by id, where the transaction is optional.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V6_0_1.Manipulation
{
    public interface IUpdateCommands
    {
        void AddVersionWithReleaseRow(DbTransaction transaction);

        void SetVersionWithReleaseAsStable(DbTransaction transaction);

        void UpdateDocumentationDescriptionPlain(int documentationId, string descriptionSearch,
            DbTransaction transaction = null);

        void UpdateModuleDescriptionPlain(int moduleId, string descriptionSearch, DbTransaction transaction = null);

        void UpdateTableDescriptionPlain(int tableId, string descriptionSearch, DbTransaction transaction = null);

        void UpdateProcedureDescriptionPlain(int procedureId, string descriptionSearch,
            DbTransaction transaction = null);
    }
}
