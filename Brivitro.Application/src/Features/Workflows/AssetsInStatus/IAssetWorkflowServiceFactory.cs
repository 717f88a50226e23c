using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Workflows.AssetsInStatus;

/// <summary>
/// Keyed only by the enum object type, unlike the string-keyed permission factory.
/// </summary>
public interface IAssetWorkflowServiceFactory
{
    /// <summary>
    /// Creates service providing functions checking assets workflow status.
    /// </summary>
    IWorkflowAssetQueryService CreateService(SharedObjectTypeEnum.ObjectType objectType);
}
