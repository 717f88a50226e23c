/*
 * IMetadata plus a Source string; the four repeated members are met by the same implementing
 * properties as the base ones, as Columns shows.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IMetadataWithSource : IMetadata
    {
        DateTime CreationDate { get; set; }
        string CreatedBy { get; set; }
        DateTime LastModificationDate { get; set; }
        string ModifiedBy { get; set; }
        string Source { get; set; }
    }
}
