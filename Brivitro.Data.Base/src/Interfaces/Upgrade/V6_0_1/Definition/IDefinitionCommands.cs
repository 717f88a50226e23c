/*
 * Declares V6_0_1 schema steps that add a release column to the version table, plain-description
 * columns, and custom fields table constraints.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V6_0_1.Definition
{
    public interface IDefinitionCommands
    {
        void AddReleaseColumnForVersionTable(DbTransaction transaction = null);

        void AddDescriptionPlainColumns(DbTransaction transaction = null);

        void AddCustomFieldsTableConstraints(DbTransaction transaction = null);
    }
}
