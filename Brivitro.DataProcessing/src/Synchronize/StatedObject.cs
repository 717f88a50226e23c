/*
 * Tracks a row's change state and adds extension helpers that test and mark changes.
 */
using Brivitro.Model.Enums;

namespace Brivitro.DataProcessing.Synchronize
{
    public abstract class StatedObject : IStatedObject
    {
        public ManagingRowsEnum.ManagingRows RowState { get; set; }
    }

    public static class IStatedObjectExtensions
    {
        public static bool IsChanged(this IStatedObject obj)
        {
            // Any state other than None counts as changed, including Added.
            return obj.RowState != ManagingRowsEnum.ManagingRows.None;
        }

        public static void SetUpdatedIfNotAdded(this IStatedObject obj)
        {
            // An Added row stays Added; every other state, None included, becomes Updated.
            if (obj.RowState == ManagingRowsEnum.ManagingRows.Added)
                return;
            obj.RowState = ManagingRowsEnum.ManagingRows.Updated;
        }
    }
}
