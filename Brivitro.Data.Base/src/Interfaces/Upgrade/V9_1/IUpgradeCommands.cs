/*
 * Adds a settable string-to-string function beside Upgrade, letting the caller supply a text
 * conversion before the upgrade runs.
 */
using System;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V9_1
{
    public interface IUpgradeCommands
    {
        Func<string, string> UpgradeDescriptionFunction { get; set; }
        void Upgrade(DbTransaction transaction = null);
    }
}
