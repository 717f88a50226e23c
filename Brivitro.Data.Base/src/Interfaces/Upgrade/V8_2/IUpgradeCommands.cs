/*
 * Exposes one Upgrade entry point whose transaction argument may be omitted.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V8_2
{
    public interface IUpgradeCommands
    {
        void Upgrade(DbTransaction transaction = null);
    }
}
