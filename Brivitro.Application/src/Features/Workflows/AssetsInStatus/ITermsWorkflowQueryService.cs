using Brivitro.Persistence.Features.Workflows.Interfaces;

namespace Brivitro.Application.Features.Workflows.AssetsInStatus;

/// <summary>
/// Workflow status queries over glossary terms (entries).
/// </summary>
public interface ITermsWorkflowQueryService : IWorkflowAssetQueryService
{
}
