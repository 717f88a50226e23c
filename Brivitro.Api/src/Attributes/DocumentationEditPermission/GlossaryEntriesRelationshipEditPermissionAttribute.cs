/*
 * Guards edits of an existing glossary-entry relationship by resolving the entries it links and
 * checking DocumentationEdit on them. GetIdParameters unboxes the action argument as an int
 * relationship id and asks the attribute service for the entry ids. HasPermission passes that
 * whole id array to the relationship permission service.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.DocumentationEditPermission;

public class GlossaryEntriesRelationshipEditPermissionAttribute : BaseRelationshipPermissionAttribute
{
    private readonly IGlossaryEntriesRelationshipPermissionService glossaryEntriesRelationshipPermissionService;
    private readonly IGlossaryEntriesRelationshipAttributeService glossaryEntriesRelationshipAttributeService;

    /// <summary>
    /// No parameter name is set here, unlike the sibling relationship attributes, so the base
    /// class's default paramName decides which argument is read.
    /// </summary>
    public GlossaryEntriesRelationshipEditPermissionAttribute(IGlossaryEntriesRelationshipPermissionService glossaryEntriesRelationshipPermissionService, IGlossaryEntriesRelationshipAttributeService glossaryEntriesRelationshipAttributeService)
    {
        this.glossaryEntriesRelationshipPermissionService = glossaryEntriesRelationshipPermissionService;
        this.glossaryEntriesRelationshipAttributeService = glossaryEntriesRelationshipAttributeService;
    }

    protected override async Task<int[]> GetIdParameters(ActionExecutingContext context, ParameterDescriptor parameter)
    {
        int id = (int)context.ActionArguments[parameter.Name];
        return await glossaryEntriesRelationshipAttributeService.GetTermIdsByRelationship(id);
    }

    protected override Task<bool> HasPermission(int[] ids)
    {
        return glossaryEntriesRelationshipPermissionService.IsUserPermitted(ids, RoleActionType.RoleAction.DocumentationEdit);
    }
}
