/*
 * Declares the 10.0 data steps: adding and stabilizing the version row and inserting configuration
 * values. Unlike the definition steps, each one requires a transaction argument.
 */
using System.Data.Common;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V10_0.Manipulation
{
    public interface IUpdateCommands
    {
        void AddVersionWithReleaseRow(DbTransaction transaction);
        void SetVersionWithReleaseAsStable(DbTransaction transaction);
        void InsertConfigurationValues(DbTransaction transaction);
    }
}
