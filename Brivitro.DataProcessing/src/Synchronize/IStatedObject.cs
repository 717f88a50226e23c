/*
 * Contract for objects exposing a readable and writable row state value.
 */
using Brivitro.Model.Enums;

namespace Brivitro.DataProcessing.Synchronize
{
    public interface IStatedObject
    {
        ManagingRowsEnum.ManagingRows RowState { get; set; }
    }
}
