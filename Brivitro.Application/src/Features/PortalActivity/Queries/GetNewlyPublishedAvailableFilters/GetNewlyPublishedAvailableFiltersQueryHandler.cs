/*
 * Returns the filter values available for newly published assets by wrapping the repository's
 * string list in a CollectionResponse. The request carries no fields, so nothing from the caller
 * shapes the result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using MediatR;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Application.Features.PortalActivity.Queries.GetNewlyPublishedAvailableFilters;

internal sealed class GetNewlyPublishedAvailableFiltersQueryHandler : IQueryRequestHandler<GetNewlyPublishedAvailableFiltersQuery, CollectionResponse<string>>
{
    private readonly IUnitOfWork unitOfWork;
    
    public GetNewlyPublishedAvailableFiltersQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }
    
    public async Task<Result<CollectionResponse<string>>> Handle(GetNewlyPublishedAvailableFiltersQuery request, CancellationToken cancellationToken)
    {
        // The wrapped collection converts implicitly to the Result return type.
        return new CollectionResponse<string>(await unitOfWork
            .WorkflowHistoryStatusesRepository
            .GetNewlyPublishedAvailableFilters(cancellationToken));
    }
}
