/*
 * Declares the V5_1 upgrade entry point plus a settable string-to-string description function.
 */
using System;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V5_1
{
    public interface IUpgradeCommands
    {
        Func<string, string> UpgradeDescriptionFunction { get; set; }
        void Upgrade(DbTransaction transaction = null);
    }
}
