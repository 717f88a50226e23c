/*
 * Holds the upgrade commands that subclasses choose and assign.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0;

namespace Brivitro.Data.Commands.Upgrade
{
    public abstract class V6_0Base
    {
        public IUpgradeCommands Upgrade { get; protected set; }
    }
}
