/*
 * Answers whether the current permission data grants the given role action anywhere. It checks
 * user-group permissions first and direct user permissions second, both through the permissions
 * repository. The answer is wrapped in a Result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Common.Models;
using MediatR;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Application.Features.Permissions.Queries.GetHasAnyAssetPermission;

public record GetHasAnyAssetPermissionQuery(RoleAction RoleAction) : IQueryRequest<bool>;

internal sealed class GetHasAnyAssetPermissionQueryHandler : IQueryRequestHandler<GetHasAnyAssetPermissionQuery, bool>
{
    private readonly IUnitOfWork unitOfWork;

    public GetHasAnyAssetPermissionQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<bool>> Handle(GetHasAnyAssetPermissionQuery request, CancellationToken cancellationToken)
    {
        // The group check runs first and short-circuits, so the user-permission query runs only
        // when no group grants the action. The bare true relies on the implicit conversion to
        // Result<bool>.
        if (await unitOfWork.PermissionsRepository.HasPermissionInUserGroups(request.RoleAction, cancellationToken))
        {
            return true;
        }

        return await unitOfWork.PermissionsRepository.HasPermissionInUserPermissions(request.RoleAction, cancellationToken);
    }
}
