using Brivitro.Data.Base.Commands.Parameters;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V9_1.Definition
{
    /// <summary>
    /// Defines commands for changing documenter table structure, etc. (ALTER TABLE, etc.)
    /// </summary>
    public interface IDefinitionCommands
    {
        /// <summary>
        /// Schema change for 9.1.
        /// </summary>
        void AddConnectionRoleInDatabasesTable(DbTransaction transaction = null);
    }
}
