/*
 * Declares three deferred metadata queries for one object id: with source, filtered by a string
 * type, or database object metadata, where the object type is required rather than nullable.
 */
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Repository.Services.Features.Metadata.Interfaces;

public interface IMetadataQueryService
{
    IQueryable<IMetadataWithSource> GetMetadataWithSource(int id, ObjectType? objectType);
    IQueryable<IMetadata> GetMetadata(int id, ObjectType? objectType, string stringType);
    IQueryable<IDatabaseObjectMetadata> GetDatabaseObjectMetadata(int id, ObjectType objectType);
}
