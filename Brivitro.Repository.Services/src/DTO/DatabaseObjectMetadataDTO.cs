/*
 * Flattens one of three metadata interfaces into the shared public metadata response. The
 * IDatabaseObjectMetadata overload is the fullest: it also copies the DBMS creation and
 * modification dates and maps synchronization date and user onto ImportDate and ImportedBy. The
 * IMetadataWithSource overload adds only Source to the four audit fields, and the IMetadata
 * overload copies just those four, leaving every other inherited property at its default.
 */
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.Services.DTO;
public class DatabaseObjectMetadataDTO : ObjectMetadataResponse
{
    public DatabaseObjectMetadataDTO(IDatabaseObjectMetadata metadata)
    {
        DatabaseCreationDate = metadata.DbmsCreationDate;
        DatabaseLastModificationDate = metadata.DbmsLastModificationDate;
        Source = metadata.Source;
        ImportDate = metadata.SynchronizationDate;
        ImportedBy = metadata.SynchronizedBy;
        CreationDate = metadata.CreationDate;
        CreatedBy = metadata.CreatedBy;
        LastModificationDate = metadata.LastModificationDate;
        ModifiedBy = metadata.ModifiedBy;
    }

    public DatabaseObjectMetadataDTO(IMetadata metadata)
    {
        CreationDate = metadata.CreationDate;
        CreatedBy = metadata.CreatedBy;
        LastModificationDate = metadata.LastModificationDate;
        ModifiedBy = metadata.ModifiedBy;
    }

    public DatabaseObjectMetadataDTO(IMetadataWithSource metadata)
    {
        CreationDate = metadata.CreationDate;
        CreatedBy = metadata.CreatedBy;
        LastModificationDate = metadata.LastModificationDate;
        ModifiedBy = metadata.ModifiedBy;
        Source = metadata.Source;
    }

    private DatabaseObjectMetadataDTO() { }
}
