/*
 * Declares V10_3 data steps covering the version row, identity changes driven by a supplied
 * command string, and DeleteIncorrectErdNodesColumns, all requiring a transaction.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V10_3.Manipulation
{
    public interface IUpdateCommands
    {
        void AddVersionWithReleaseRow(DbTransaction transaction);

        void SetVersionWithReleaseAsStable(DbTransaction transaction);

        void AlterTablesIdentity(string command, DbTransaction transaction);

        void DeleteIncorrectErdNodesColumns(DbTransaction transaction);
    }
}
