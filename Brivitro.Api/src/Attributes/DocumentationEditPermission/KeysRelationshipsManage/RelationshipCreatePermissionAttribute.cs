/*
 * Checks a relationship create. No relationship exists yet, so table ids come from the request
 * body instead of a stored relationship, and the user needs edit rights on both tables.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.KeysRelationshipsManage;


/// <summary>
/// Permission for adding relationship between tables which permissions user has.
/// Add attribute to any endpoint, which adds relationship.
/// </summary>
public class RelationshipCreatePermissionAttribute :
    RelationshipBasePermissionAttribute
{
    public RelationshipCreatePermissionAttribute(
        IDatabaseObjectRelationshipPermissionService databaseObjectRelationshipPermissionService,
        IAttributeRelationshipsService attributeRelationshipsService
        ) : base(databaseObjectRelationshipPermissionService, attributeRelationshipsService)
    {
        // Points the base at the body argument instead of a relationship id.
        paramName = "body";
    }

    /// <summary>
    /// Replaces the base's lookup by relationship id, which cannot work before the relationship
    /// exists.
    /// </summary>
    protected override async Task<int[]> GetIdParameters(ActionExecutingContext context, ParameterDescriptor parameter)
    {
        RelationshipCreateDTO relationship = (RelationshipCreateDTO)context.ActionArguments[parameter.Name];
        // Example: PKTableId 3 and FKTableId 5 give [3, 5]; a self-relationship on table 3 gives
        // [3, 3], with no deduplication.
        return new[] { relationship.PKTableId, relationship.FKTableId };
    }
}
