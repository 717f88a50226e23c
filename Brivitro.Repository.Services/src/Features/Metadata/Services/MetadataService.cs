/*
 * Fetches metadata for one object by id and class name and wraps it in a
 * DatabaseObjectMetadataDTO. The class name is parsed into an object type, and the type selects
 * one of three queries on the injected query service: one for table, report and procedure-like
 * types, one for columns and triggers, and one for everything else. The first row of the chosen
 * query goes to the DTO constructor, or null when no row exists.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Metadata.Interfaces;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Metadata.Services;

public class MetadataService : IMetadataService
{
    private readonly IMetadataQueryService metadataQueryService;

    public MetadataService(IMetadataQueryService metadataQueryService)
    {
        this.metadataQueryService = metadataQueryService;
    }
    public async Task<DatabaseObjectMetadataDTO> Get(int id, string objectClass, CancellationToken ct = new CancellationToken())
    {
        var databaseObjectType = SharedObjectTypeEnum.StringToType(objectClass);

        // Empty class names are rejected. So are names that parse to no type, unless they are one
        // of the four special names listed here.
        if (string.IsNullOrEmpty(objectClass) ||
            (!string.IsNullOrEmpty(objectClass) 
            && !objectClass.Equals("GLOSSARY_ENTRY") 
            && !objectClass.Equals("REPORTING")
            && !objectClass.Equals("LOOKUP_DATABASE")
            && !objectClass.Equals("LOOKUP_REPORTING")
            && !databaseObjectType.HasValue))
        {
            throw new NotSupportedException($"Unsupported object type ({objectClass}).");
        }

        if (SharedObjectTypeEnum.IsTableLikeObject(databaseObjectType) || SharedObjectTypeEnum.IsReportLikeObject(databaseObjectType) || SharedObjectTypeEnum.IsProcedureLikeObject(databaseObjectType))
        {
            return new DatabaseObjectMetadataDTO(await this.metadataQueryService
                .GetDatabaseObjectMetadata(id, databaseObjectType.Value)
                .FirstOrDefaultAsync(ct));
        }
        
        // Columns and triggers carry their source; the special class names continue to the generic
        // query.
        if (databaseObjectType.Equals(SharedObjectTypeEnum.ObjectType.Column) || databaseObjectType.Equals(SharedObjectTypeEnum.ObjectType.Trigger))
        {
            return new DatabaseObjectMetadataDTO(await this.metadataQueryService.GetMetadataWithSource(id, databaseObjectType).FirstOrDefaultAsync(ct));
        }

        // Receives all remaining types and the four special names, so objectClass is passed along
        // with the parsed type.
        return new DatabaseObjectMetadataDTO(await this.metadataQueryService.GetMetadata(id, databaseObjectType, objectClass).FirstOrDefaultAsync(ct));
    }
}
