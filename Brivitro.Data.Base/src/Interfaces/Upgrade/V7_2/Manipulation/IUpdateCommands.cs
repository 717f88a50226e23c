/*
 * Declares three data steps. Each requires an explicit transaction argument, because none of the
 * parameters has a default value.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V7_2.Manipulation
{
    public interface IUpdateCommands
    {
        void SetSubtypesWhereNull(DbTransaction transaction);
        void AddVersionWithReleaseRow(DbTransaction transaction);
        void SetVersionWithReleaseAsStable(DbTransaction transaction);
    }
}
