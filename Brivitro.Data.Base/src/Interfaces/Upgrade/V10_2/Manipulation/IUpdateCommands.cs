/*
 * Mirrors the 10.1 data-step contract: version row handling plus a supplied alter-identity
 * command, each requiring a transaction.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V10_2.Manipulation
{
    public interface IUpdateCommands
    {
        void AddVersionWithReleaseRow(DbTransaction transaction);
        void SetVersionWithReleaseAsStable(DbTransaction transaction);
        void AlterTablesIdentity(string command, DbTransaction transaction);
    }
}
