/*
 * Base class that gives every derived object a settable row state.
 */
using ValbeRio.Enums;

namespace ValbeRio.Classes.Synchronize.Base
{
    public abstract class StatedObject
    {
        public ManagingRowsEnum.ManagingRows RowState { get; set; }
    }
}
