/*
 * Holds creator and modifier names with nullable creation and last-modification timestamps, all
 * settable.
 */
using System;

namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IBaseMetadata
    {
        string ModifiedBy { get; set; }
        string CreatedBy { get; set; }
        DateTime? CreationDate { get; set; }
        DateTime? LastModificationDate { get; set; }
    }
}
