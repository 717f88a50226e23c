/*
 * Declares the one entry point that runs the V7_0 upgrade, with an optional transaction.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V7_0
{
    public interface IUpgradeCommands
    {
        void Upgrade(DbTransaction transaction = null);
    }
}
