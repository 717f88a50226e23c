/*
 * Answers the program-areas query by fetching the areas for the requested Id from the programs
 * repository in the unit of work and wrapping them in a collection response.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Areas;

namespace Brivitro.Application.Features.Programs.Queries.GetProgramAreas;

internal sealed class GetProgramAreasQueryHandler(
        IUnitOfWork unitOfWork)
    : IQueryRequestHandler<GetProgramAreasQuery, CollectionResponse<SimpleAreaResponse>>
{
    public async Task<Result<CollectionResponse<SimpleAreaResponse>>> Handle(
        GetProgramAreasQuery request,
        CancellationToken cancellationToken)
    {
        // The handler declares a Result but returns a CollectionResponse, which relies on an
        // implicit conversion into Result; the cancellation token is passed on to the repository
        // call.
        return new CollectionResponse<SimpleAreaResponse>(
            await unitOfWork.ProgramsRepository.GetAreasByIdAsync(
                request.Id,
                cancellationToken));
    }
}
