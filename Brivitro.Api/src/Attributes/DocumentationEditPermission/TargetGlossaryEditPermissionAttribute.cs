/*
 * Guards actions that take an entry "id" and a target "glossaryId" by checking DocumentationEdit
 * on the glossaries involved. GetIdParameters unboxes both arguments and asks the attribute
 * service which glossary ids to check. HasPermission passes that array to the term-glossary
 * modification permission service.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.DocumentationEditPermission;

public class TargetGlossaryEditPermissionAttribute : BaseRelationshipPermissionAttribute
{
    private readonly ITermGlossaryModificationPermissionService termGlossaryModificationPermissionService;
    private readonly ITermGlossaryModificationAttributeService glossariesAttributeService;

    public TargetGlossaryEditPermissionAttribute(ITermGlossaryModificationPermissionService termGlossaryModificationPermissionService, ITermGlossaryModificationAttributeService glossariesAttributeService)
    {
        paramName = "id";
        this.termGlossaryModificationPermissionService = termGlossaryModificationPermissionService;
        this.glossariesAttributeService = glossariesAttributeService;
    }

    protected override async Task<int[]> GetIdParameters(ActionExecutingContext context, ParameterDescriptor parameter)
    {
        // Both arguments are read by fixed key rather than through parameter.Name. The action must
        // therefore declare both "id" and "glossaryId" as int values, or the lookup or unboxing
        // throws.
        int id = (int)context.ActionArguments[paramName];
        int copyToId = (int)context.ActionArguments["glossaryId"];
        return await glossariesAttributeService.GetGlossariesId(id, copyToId);
    }

    protected override Task<bool> HasPermission(int[] ids)
    {
        return termGlossaryModificationPermissionService.IsUserPermitted(ids, RoleActionType.RoleAction.DocumentationEdit);
    }
}
