/*
 * Declares the V5_1 schema-definition steps: adding and dropping description columns, extending
 * the modules and ERD links tables, creating an ERD nodes columns table, and renaming constraints,
 * each with an optional transaction.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V5_1.Definition
{
    public interface IDefinitionCommands
    {
        void AddDescriptionSearchColumns(DbTransaction transaction = null);

        void DropDescriptionColumns(DbTransaction transaction = null);

        void AddColumnsForModulesTable(DbTransaction transaction = null);

        void AddColumnsForErdLinksTable(DbTransaction transaction = null);

        void CreateErdNodesColumnsTable(DbTransaction transaction = null);

        void RenameConstraints(DbTransaction transaction = null);
    }
}
