/*
 * Single entry point that runs the 10.0 upgrade, optionally inside a transaction.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V10_0
{
    public interface IUpgradeCommands
    {
        void Upgrade(DbTransaction transaction = null);
    }
}
