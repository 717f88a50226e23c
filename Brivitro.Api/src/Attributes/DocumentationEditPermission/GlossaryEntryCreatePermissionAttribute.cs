/*
 * Checks DocumentationEdit on the glossary a new entry is being created in, rather than on the
 * entry. The "input" argument is cast to GlossaryEntryCreateDTO, and its GlossaryId is checked by
 * the base class through the database permission service.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.DocumentationEditPermission;

public class GlossaryEntryCreatePermissionAttribute : BasePermissionAttribute
{
    public GlossaryEntryCreatePermissionAttribute(IDatabasePermissionService glossaryPermissionService) : base(glossaryPermissionService, RoleActionType.RoleAction.DocumentationEdit)
    {
        idParam = "input";
    }

    protected override int GetIdParameter(ActionExecutingContext context, ParameterDescriptor parameter)
    {
        GlossaryEntryCreateDTO command = (GlossaryEntryCreateDTO)context.ActionArguments[parameter.Name];
        return command.GlossaryId;
    }
}
