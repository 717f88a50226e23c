/*
 * Declares V5_2 data steps; the version-row members require a transaction, while the
 * show-join-condition and show-label updates default it to null.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V5_2.Manipulation
{
    public interface IUpdateCommands
    {
        void AddVersionRow(DbTransaction transaction);

        void SetVersionAsStable(DbTransaction transaction);

        void UpdateShowJoinCondition(DbTransaction transaction = null);

        void UpdateShowLabel(DbTransaction transaction = null);
    }
}
