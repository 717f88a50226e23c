/*
 * Returns the glossary entries of a data set by id, wrapping the repository's
 * SimpleGlossaryEntryResponse items in a CollectionResponse for the handler's result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Interfaces.Mediator.Query;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;

namespace Brivitro.Application.Features.DataSets.Queries.GetDataSetGlossaryEntries;

internal sealed class GetDataSetGlossaryEntriesQueryHandler(IUnitOfWork unitOfWork)
    : IQueryRequestHandler<GetDataSetGlossaryEntriesQuery, CollectionResponse<SimpleGlossaryEntryResponse>>
{
    private readonly IUnitOfWork unitOfWork = unitOfWork;

    /// <summary>
    /// No not-found check is made, so whatever collection the repository returns for the id is
    /// wrapped and returned unchanged.
    /// </summary>
    public async Task<Result<CollectionResponse<SimpleGlossaryEntryResponse>>> Handle(
        GetDataSetGlossaryEntriesQuery request, CancellationToken cancellationToken) =>
        new CollectionResponse<SimpleGlossaryEntryResponse>(
            await unitOfWork.DataSetsRepository.GetGlossaryEntriesByIdAsync(request.Id, cancellationToken));
}
