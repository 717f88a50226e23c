/*
 * Lists assets in a workflow status as a page of DTOs and returns their total count. Both calls
 * take the same request, so a page and its count are computed from the same filter.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Features.StewardHub.Queries.GetObjectsInWorkflowStatus;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Workflows.Models;

namespace Brivitro.Application.Features.Workflows.AssetsInStatus;
public interface IWorkflowAssetsInStatusQueryService
{
    Task<CollectionDTO<WorkflowAssetDTO>> GetAssets(GetObjectsInWorkflowStatusRequest request, CancellationToken ct);
    Task<int> GetAssetsCount(GetObjectsInWorkflowStatusRequest request, CancellationToken ct);
}
