/*
 * Copies audit metadata from either of two repository interfaces into the public MetadataResponse
 * shape. Overload resolution picks the mapping from the argument's static type.
 */
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Application.Common.Models;

public class MetadataDTO : MetadataResponse
{
    /// <summary>
    /// The only mapping that copies Source.
    /// </summary>
    public static MetadataDTO From(IMetadataWithSource metadata)
    {
        return new MetadataDTO
        {
            CreationDate = metadata.CreationDate,
            CreatedBy = metadata.CreatedBy,
            LastModificationDate = metadata.LastModificationDate,
            ModifiedBy = metadata.ModifiedBy,
            Source = metadata.Source
        };
    }
    
    /// <summary>
    /// Source is not set here, so it keeps whatever default MetadataResponse gives it.
    /// </summary>
    public static MetadataDTO From(IMetadata metadata)
    {
        return new MetadataDTO
        {
            CreationDate = metadata.CreationDate,
            CreatedBy = metadata.CreatedBy,
            LastModificationDate = metadata.LastModificationDate,
            ModifiedBy = metadata.ModifiedBy
        };
    }
}
