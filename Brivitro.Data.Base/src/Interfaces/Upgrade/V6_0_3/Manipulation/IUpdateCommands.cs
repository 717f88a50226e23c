/*
 * Declares the V6_0_3 version-row steps, adding a row with release and marking it stable; both
 * require a transaction.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V6_0_3.Manipulation
{
    public interface IUpdateCommands
    {
        void AddVersionWithReleaseRow(DbTransaction transaction);

        void SetVersionWithReleaseAsStable(DbTransaction transaction);
    }
}
