/*
 * Declares two data steps that, unlike the schema steps, require a transaction argument.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V7_3.Manipulation
{
    public interface IUpdateCommands
    {
        void AddVersionWithReleaseRow(DbTransaction transaction);
        void SetVersionWithReleaseAsStable(DbTransaction transaction);
    }
}
