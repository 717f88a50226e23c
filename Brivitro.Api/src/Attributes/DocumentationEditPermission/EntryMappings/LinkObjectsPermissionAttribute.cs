/*
 * Guards linking objects to a glossary entry: the user needs DocumentationEdit on the entry named
 * by the command's EntryId, and the objects being linked are not checked here. Without that
 * permission the request is forbidden.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Models.Commands;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.EntryMappings;

public class LinkObjectsPermissionAttribute : IAsyncActionFilter
{
    /// <summary>
    /// Answers permission questions for glossary entries by entry id.
    /// </summary>
    private readonly IGlossaryEntriesPermissionService glossaryEntriesPermissionService;

    public LinkObjectsPermissionAttribute(IGlossaryEntriesPermissionService glossaryEntriesPermissionService)
    {
        this.glossaryEntriesPermissionService = glossaryEntriesPermissionService;
    }

    public async Task OnActionExecutionAsync(ActionExecutingContext context,
        ActionExecutionDelegate next)
    {
        // The action must bind its LinkObjectsCommand under the name command.
        LinkObjectsCommand cmd = (LinkObjectsCommand)context.ActionArguments["command"];

        // Only cmd.EntryId is checked; the target objects in the command play no part in the
        // decision.
        if (!await glossaryEntriesPermissionService.IsUserPermittedToSpecificActionsAsync(cmd.EntryId, RoleAction.DocumentationEdit))
        {
            context.Result = new ForbidResult();
            return;
        }

        await next();
    }
}
