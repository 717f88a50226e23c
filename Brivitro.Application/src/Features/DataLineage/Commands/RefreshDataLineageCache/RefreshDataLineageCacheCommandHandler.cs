/*
 * Handles the refresh command by running the cache data flow recalculation and then reading the
 * recalculation timestamp from the repository. The handler returns that timestamp in the response.
 * Both collaborators come from the constructor and are only used inside Handle.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.MaterializedCacheRecalculator.CacheDataFlows;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.DataLineage.Commands.RefreshDataLineageCache;

internal sealed class RefreshDataLineageCacheCommandHandler : ICommandRequestHandler<RefreshDataLineageCacheCommand, RefreshDataLineageCacheResponse>
{
    private IUnitOfWork _unitOfWork;
    private ICacheDataFlowsRecalculationService _cacheDataFlowsRecalculationService;

    public RefreshDataLineageCacheCommandHandler(IUnitOfWork unitOfWork, ICacheDataFlowsRecalculationService cacheDataFlowsRecalculationService)
        => (_unitOfWork, _cacheDataFlowsRecalculationService) = (unitOfWork, cacheDataFlowsRecalculationService);

    public async Task<Result<RefreshDataLineageCacheResponse>> Handle(RefreshDataLineageCacheCommand request, CancellationToken cancellationToken)
    {
        // The recalculation must finish before the timestamp is read, because the response reports
        // the time stored after this run.
        await _cacheDataFlowsRecalculationService.Recalculate();

        // The repository read is the only step here that receives the cancellation token.
        return new RefreshDataLineageCacheResponse(await _unitOfWork.CacheDataFlowsRepository.GetRecalculationDateTime(cancellationToken));
    }
}
