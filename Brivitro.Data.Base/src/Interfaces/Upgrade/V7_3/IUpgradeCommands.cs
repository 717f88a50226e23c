/*
 * Exposes one Upgrade entry point taking an optional transaction, which is null when omitted.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V7_3
{
    public interface IUpgradeCommands
    {
        void Upgrade(DbTransaction transaction = null);
    }
}
