/*
 * Checks a relationship update against both the tables it links now and the tables the body would
 * link it to. Editing a relationship therefore needs edit rights on the old tables and the new
 * ones.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.KeysRelationshipsManage;

public class RelationshipUpdatePermissionAttribute :
    RelationshipBasePermissionAttribute
{
    /// <summary>
    /// Kept as its own field because the base's copy is private.
    /// </summary>
    private readonly IAttributeRelationshipsService attributeRelationshipsService;

    public RelationshipUpdatePermissionAttribute(
        IDatabaseObjectRelationshipPermissionService databaseObjectRelationshipPermissionService,
        IAttributeRelationshipsService attributeRelationshipsService
        ) : base(databaseObjectRelationshipPermissionService, attributeRelationshipsService)
    {
        this.attributeRelationshipsService = attributeRelationshipsService;
        // The DTO is read from body, while the relationship id still comes from the id argument.
        paramName = "body";
    }

    protected override async Task<int[]> GetIdParameters(ActionExecutingContext context, ParameterDescriptor parameter)
    {
        RelationshipUpdateDTO relationship = (RelationshipUpdateDTO)context.ActionArguments[parameter.Name];
        int[] tableIdsFromRelationUpdateDto = new[] { relationship.PKTableId, relationship.FKTableId };

        // The action must also bind an int named id; its stored tables are the current ones.
        var tableIdsFromId = await attributeRelationshipsService.GetTableIdsByRelationship((int)context.ActionArguments["id"]);
        List<int> tableIds = tableIdsFromId.ToList();
        tableIds.AddRange(tableIdsFromRelationUpdateDto);

        // Example: stored tables [3, 5] plus body [5, 8] give [3, 5, 5, 8], and Distinct leaves
        // [3, 5, 8].
        return tableIds.Distinct().ToArray();
    }
}
