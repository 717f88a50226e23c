/*
 * Answers the glossary-entries query by loading the entries for the requested Id through the
 * programs repository of the unit of work and wrapping them in a collection response.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;

namespace Brivitro.Application.Features.Programs.Queries.GetProgramGlossaryEntries;

internal sealed class GetProgramGlossaryEntriesQueryHandler(
        IUnitOfWork unitOfWork)
    : IQueryRequestHandler<GetProgramGlossaryEntriesQuery, CollectionResponse<SimpleGlossaryEntryResponse>>
{
    public async Task<Result<CollectionResponse<SimpleGlossaryEntryResponse>>> Handle(
        GetProgramGlossaryEntriesQuery request,
        CancellationToken cancellationToken)
    {
        // Returning a CollectionResponse where a Result is declared depends on an implicit
        // conversion, and the cancellation token is passed on to the repository.
        return new CollectionResponse<SimpleGlossaryEntryResponse>(
            await unitOfWork.ProgramsRepository.GetGlossaryEntriesByIdAsync(
                request.Id,
                cancellationToken));
    }
}
