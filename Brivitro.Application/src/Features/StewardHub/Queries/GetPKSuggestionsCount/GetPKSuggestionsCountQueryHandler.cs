/*
 * Returns the number of PK suggestions by handing the whole query to the composite repository.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.StewardHub.Queries.GetPKSuggestionsCount;

internal sealed class GetPKSuggestionsCountQueryHandler : IQueryRequestHandler<GetPKSuggestionsCountQuery, int>
{
    private readonly IUnitOfWork _unitOfWork;
    
    public GetPKSuggestionsCountQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<int>> Handle(GetPKSuggestionsCountQuery request, CancellationToken cancellationToken)
    {
        // The request goes through unchanged, so the repository decides any filtering on the count
        // from the query's fields.
        return await _unitOfWork.StewardHubCompositeRepository.GetPKSuggestionsCount(request, cancellationToken);
    }
}
