/*
 * Base for relationship edit checks. It fills the two hooks of
 * BaseRelationshipPermissionAttribute. GetIdParameters turns the bound argument into the ids of
 * the tables a relationship touches. HasPermission passes that whole id array to the relationship
 * permission service with DocumentationEdit.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.KeysRelationshipsManage;

/// <summary>
/// Permissions for adding, updating or deleting relationships connected with tables that user can edit
/// </summary>
public class RelationshipBasePermissionAttribute :
    BaseRelationshipPermissionAttribute
{
    /// <summary>
    /// Decides DocumentationEdit for a set of table ids at once.
    /// </summary>
    private readonly IDatabaseObjectRelationshipPermissionService databaseObjectRelationshipPermissionService;
    /// <summary>
    /// Looks up which tables an existing relationship connects.
    /// </summary>
    private readonly IAttributeRelationshipsService attributeRelationshipsService;

    public RelationshipBasePermissionAttribute(
        IDatabaseObjectRelationshipPermissionService databaseObjectRelationshipPermissionService,
        IAttributeRelationshipsService attributeRelationshipsService
        )
    {
        this.databaseObjectRelationshipPermissionService = databaseObjectRelationshipPermissionService;
        this.attributeRelationshipsService = attributeRelationshipsService;
    }

    protected override async Task<int[]> GetIdParameters(ActionExecutingContext context, ParameterDescriptor parameter)
    {
        // By default the bound argument is an int relationship id; the base supplies the parameter
        // descriptor.
        int relationshipId = (int)context.ActionArguments[parameter.Name];
        // The tables are resolved from the stored relationship, so the relationship must exist.
        return await attributeRelationshipsService.GetTableIdsByRelationship(relationshipId);
    }

    /// <summary>
    /// Subclasses override only GetIdParameters, so this single check covers create and update as
    /// well.
    /// </summary>
    protected override Task<bool> HasPermission(int[] ids)
       => databaseObjectRelationshipPermissionService.IsUserPermitted(ids, RoleAction.DocumentationEdit);
}
