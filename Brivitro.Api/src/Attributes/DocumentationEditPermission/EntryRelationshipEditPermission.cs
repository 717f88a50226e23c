/*
 * Checks that the user may edit documentation on both glossary entries joined by a new
 * relationship before the create action runs. The base relationship attribute reads the "input"
 * parameter. GetIdParameters casts it to the create DTO and yields the source and destination ids.
 * HasPermission sends those two ids with DocumentationEdit to the relationship permission service.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.DTO;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.DocumentationEditPermission;

public class EntryRelationshipEditPermission : BaseRelationshipPermissionAttribute
{
    private readonly IGlossaryEntriesRelationshipPermissionService glossaryEntriesRelationshipPermissionService;

    public EntryRelationshipEditPermission(IGlossaryEntriesRelationshipPermissionService glossaryEntriesRelationshipPermissionService)
    {
        this.paramName = "input";
        this.glossaryEntriesRelationshipPermissionService = glossaryEntriesRelationshipPermissionService;
    }

    protected override async Task<int[]> GetIdParameters(ActionExecutingContext context, ParameterDescriptor parameter)
    {
        EntryRelationshipCreateDTO command = (EntryRelationshipCreateDTO)context.ActionArguments[parameter.Name];
        return [command.SourceId, command.DestinationId];
    }

    protected override Task<bool> HasPermission(int[] ids)
    {
        return glossaryEntriesRelationshipPermissionService.IsUserPermitted(ids, RoleActionType.RoleAction.DocumentationEdit);
    }
}
