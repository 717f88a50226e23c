/*
 * Decides whether an asset is visible, with overloads that narrow the check step by step. The
 * simplest takes only type and id; others add one role action, several role actions, or a workflow
 * status id. The last skips loading permissions by accepting a precomputed permission list for the
 * asset.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Application.Features.Permissions.Interfaces;

public interface IAssetVisibilityCalculator
{
    Task<bool> CheckVisibility(SharedObjectTypeEnum.ObjectType objectType, int objectId, CancellationToken cancellationToken = default);
    Task<bool> CheckVisibility(SharedObjectTypeEnum.ObjectType objectType, int objectId, RoleAction roleAction, CancellationToken cancellationToken = default);
    Task<bool> CheckVisibility(SharedObjectTypeEnum.ObjectType objectType, int objectId, RoleAction[] roleActions, CancellationToken cancellationToken = default);
    /// <summary>
    /// Uses params for role actions, so it cannot take a cancellation token; callers needing
    /// cancellation must use another overload.
    /// </summary>
    Task<bool> CheckVisibility(SharedObjectTypeEnum.ObjectType objectType, int objectId, int workflowStatusId, params RoleAction[] roleActions);
    Task<bool> CheckVisibility(
        SharedObjectTypeEnum.ObjectType objectType,
        int assetId,
        int workflowStatusId,
        IEnumerable<PermissionsObjectFullModel> permissions
    );
}
