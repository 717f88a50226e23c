/*
 * Counts term suggestions by passing the data source ids and the full request to the term
 * suggestion repository, returning the int as a Result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.StewardHub.Queries.GetTermSuggestionsCount;

internal sealed class GetTermSuggestionsCountQueryHandler : IQueryRequestHandler<GetTermSuggestionsCountQuery, int>
{
    private IUnitOfWork unitOfWork;

    public GetTermSuggestionsCountQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<int>> Handle(GetTermSuggestionsCountQuery request, CancellationToken cancellationToken)
    {
        return (await unitOfWork.TermSuggestionsRepository.GetTermSuggestionsCount(request.DataSourceId, request, cancellationToken));
    }
}
