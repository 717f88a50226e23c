/*
 * Request message for the parameters of one program, carrying the program Id plus a
 * ParametersQueryParameters value that is forwarded to the repository; it is answered with simple
 * parameter responses.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Parameters;
using Brivitro.Public.Models.Public.v1.Features.Parameters.Responses;

namespace Brivitro.Application.Features.Programs.Queries.GetProgramParameters;

public record GetProgramParametersQuery(
        int Id,
        ParametersQueryParameters ParametersQueryParameters) :
    IQueryRequest<CollectionResponse<SimpleParameterResponse>>;
