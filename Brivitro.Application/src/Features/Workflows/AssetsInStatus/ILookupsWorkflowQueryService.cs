using Brivitro.Persistence.Features.Workflows.Interfaces;

namespace Brivitro.Application.Features.Workflows.AssetsInStatus;

/// <summary>
/// Workflow status queries over lookups.
/// </summary>
public interface ILookupsWorkflowQueryService : IWorkflowAssetQueryService
{
}
