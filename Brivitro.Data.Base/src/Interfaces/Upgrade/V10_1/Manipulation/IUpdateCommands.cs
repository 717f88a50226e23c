/*
 * Declares the 10.1 data steps: version row handling and running a supplied identity-altering
 * command, all requiring a transaction.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V10_1.Manipulation
{
    public interface IUpdateCommands
    {
        void AddVersionWithReleaseRow(DbTransaction transaction);
        void SetVersionWithReleaseAsStable(DbTransaction transaction);
        void AlterTablesIdentity(string command, DbTransaction transaction);
    }
}
