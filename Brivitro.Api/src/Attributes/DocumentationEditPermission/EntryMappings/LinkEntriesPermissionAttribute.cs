/*
 * Guards linking glossary entries to an object. It reads the LinkEntriesCommand and lets the
 * mapping service reduce the command's object and element pair to one object id and type string.
 * The factory then supplies that type's permission service, which checks DocumentationEdit on that
 * id. On failure the request is forbidden and the action does not run.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Models.Commands;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using System;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.EntryMappings;

/// <summary>
/// Link entries with objects permission attribute. It checks edit permissions for objects we want to link entries with.
/// </summary>
public class LinkEntriesPermissionAttribute : IAsyncActionFilter
{
    /// <summary>
    /// Turns the object and element given in the command into the single object id and type whose
    /// edit rights decide the request.
    /// </summary>
    private readonly IEntryMappingAttibuteService entryMappingAttibuteService;
    /// <summary>
    /// Returns the permission service that matches an object type string.
    /// </summary>
    private readonly IObjectPermissionFactory objectPermissionFactory;

    public LinkEntriesPermissionAttribute(
        IEntryMappingAttibuteService entryMappingAttibuteService,
        IObjectPermissionFactory objectPermissionFactory)
    {
        this.entryMappingAttibuteService = entryMappingAttibuteService;
        this.objectPermissionFactory = objectPermissionFactory;
    }

    public async Task OnActionExecutionAsync(ActionExecutingContext context,
        ActionExecutionDelegate next)
    {
        // The action must bind a LinkEntriesCommand under the name command.
        LinkEntriesCommand cmd = (LinkEntriesCommand)context.ActionArguments["command"];

        // Returning after ForbidResult keeps next from running the action.
        if (!await CheckPermissionToEditObject(cmd))
        {
            context.Result = new ForbidResult();
            return;
        }

        await next();
    }

    /// <summary>
    /// The check uses the id and type returned by the mapping service, which can differ from
    /// cmd.ObjectId and cmd.ObjectType when an element is given.
    /// </summary>
    private async Task<bool> CheckPermissionToEditObject(LinkEntriesCommand cmd)
    {
        (int objectIdToCheck, string objectTypeToCheckStr) = entryMappingAttibuteService.GetMappingObjectsIds(cmd.ObjectId, cmd.ObjectType, cmd.ElementId, cmd.ElementType);

        // The factory is keyed by the type string returned above, not by cmd.ObjectType.
        return await objectPermissionFactory
                .GetService(objectTypeToCheckStr)
                .IsUserPermittedToSpecificActionsAsync(objectIdToCheck, RoleAction.DocumentationEdit);
    }
}
