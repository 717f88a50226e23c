/*
 * Answers the program-parameters query by passing the Id and the query's ParametersQueryParameters
 * to the programs repository and wrapping the returned parameters in a collection response.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Parameters.Responses;

namespace Brivitro.Application.Features.Programs.Queries.GetProgramParameters;

internal sealed class GetProgramParametersQueryHandler(IUnitOfWork unitOfWork)
    : IQueryRequestHandler<GetProgramParametersQuery, CollectionResponse<SimpleParameterResponse>>
{
    public async Task<Result<CollectionResponse<SimpleParameterResponse>>> Handle(
        GetProgramParametersQuery request,
        CancellationToken cancellationToken)
    {
        // The query parameters reach the repository exactly as received, since this feature's
        // validator sets no rules for them, and the collection becomes the declared Result by
        // implicit conversion.
        return new CollectionResponse<SimpleParameterResponse>(
            await unitOfWork.ProgramsRepository.GetParametersByIdAsync(
                request.Id,
                request.ParametersQueryParameters,
                cancellationToken));
    }
}
