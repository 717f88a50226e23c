/*
 * Lets an action run only when IsUserPermittedAsync on the classification permission service
 * returns true for DocumentationView; no object id is passed, so the check isn't tied to any one
 * object.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.DocumentationViewPermission;

public class ClassificationViewPermissionAttribute : BaseRepositoryPermissionAttribute
{
    private readonly IClassificationPermissionService classificationPermissionService;

    public ClassificationViewPermissionAttribute(IClassificationPermissionService classificationPermissionService)
    {
        this.classificationPermissionService = classificationPermissionService;
    }

    protected async override Task<bool> HasPermission()
    {
        return await classificationPermissionService.IsUserPermittedAsync(RoleAction.DocumentationView);
    }
}
