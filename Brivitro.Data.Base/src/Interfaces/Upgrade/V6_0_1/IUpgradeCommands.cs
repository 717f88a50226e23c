/*
 * Declares the V6_0_1 upgrade entry point plus a settable string-to-string description function,
 * in the same shape as V5_1.
 */
using System;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V6_0_1
{
    public interface IUpgradeCommands
    {
        Func<string, string> UpgradeDescriptionFunction { get; set; }

        void Upgrade(DbTransaction transaction = null);
    }
}
