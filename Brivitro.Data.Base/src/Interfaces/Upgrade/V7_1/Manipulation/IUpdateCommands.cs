/*
 * Declares two data steps whose transaction parameter has no default, so every caller must pass an
 * argument, even if it is null.
 */
using Brivitro.Data.Base.Commands.Parameters;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V7_1.Manipulation
{
    public interface IUpdateCommands
    {
        void AddVersionWithReleaseRow(DbTransaction transaction);
        void SetVersionWithReleaseAsStable(DbTransaction transaction);
    }
}
