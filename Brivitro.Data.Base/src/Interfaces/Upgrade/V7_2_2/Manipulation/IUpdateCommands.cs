/*
 * Declares two data steps. Both require a transaction argument, since neither parameter has a
 * default.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V7_2_2.Manipulation
{
    public interface IUpdateCommands
    {
        void AddVersionWithReleaseRow(DbTransaction transaction);
        void SetVersionWithReleaseAsStable(DbTransaction transaction);
    }
}
