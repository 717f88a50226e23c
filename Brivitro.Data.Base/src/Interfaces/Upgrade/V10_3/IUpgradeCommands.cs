/*
 * Declares the one entry point that runs the V10_3 upgrade, with an optional transaction.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V10_3
{
    public interface IUpgradeCommands
    {
        void Upgrade(DbTransaction transaction = null);
    }
}
