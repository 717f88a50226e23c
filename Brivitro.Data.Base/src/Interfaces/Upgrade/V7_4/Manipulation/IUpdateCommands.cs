/*
 * Declares six data steps. The first four take an optional transaction, while the two version-row
 * steps require the caller to pass one explicitly, since their parameter has no default.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V7_4.Manipulation
{
    public interface IUpdateCommands
    {
        void InsertGlossaryTermTypesValues(DbTransaction transaction = null);
        void InsertGlossaryTermRelationshipTypesValues(DbTransaction transaction = null);
        void UpdateTablesSchemas(DbTransaction transaction = null);
        void UpdateProceduresSchemas(DbTransaction transaction = null);
        void AddVersionWithReleaseRow(DbTransaction transaction);
        void SetVersionWithReleaseAsStable(DbTransaction transaction);
    }
}
