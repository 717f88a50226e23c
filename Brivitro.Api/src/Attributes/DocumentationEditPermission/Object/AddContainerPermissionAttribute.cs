/*
 * Allows adding a container only when the MediatR query GetHasAnyAssetPermissionQuery, sent for
 * DocumentationEdit, answers true. The check takes no id, so the verdict does not depend on any
 * request argument. The base repository attribute applies the result.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Application.Features.Permissions.Queries.GetHasAnyAssetPermission;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using MediatR;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.Object;

public class AddContainerPermissionAttribute : BaseRepositoryPermissionAttribute
{
    private IMediator mediator;

    public AddContainerPermissionAttribute(IMediator mediator)
    {
        this.mediator = mediator;
    }

    protected override async Task<bool> HasPermission()
    {
        var result = await mediator.Send(new GetHasAnyAssetPermissionQuery(RoleActionType.RoleAction.DocumentationEdit));
        return result.Value;
    }
}
