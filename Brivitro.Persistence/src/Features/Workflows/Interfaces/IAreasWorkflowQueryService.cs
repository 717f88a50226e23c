namespace Brivitro.Persistence.Features.Workflows.Interfaces;

/// <summary>
/// Workflow status queries over portal areas (by domain type).
/// </summary>
public interface IAreasWorkflowQueryService : IWorkflowAssetQueryService
{
}
