using Brivitro.Persistence.Features.Workflows.Interfaces;

namespace Brivitro.Application.Features.Workflows.AssetsInStatus;

/// <summary>
/// Workflow status queries over domains (by domain subtype).
/// </summary>
public interface IDomainsWorkflowQueryService : IWorkflowAssetQueryService
{
}
