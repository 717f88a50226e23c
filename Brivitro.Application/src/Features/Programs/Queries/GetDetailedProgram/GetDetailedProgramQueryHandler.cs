/*
 * Fetches one program, projected straight to DetailedProgramResponse without permission checks,
 * and turns a missing row into the program not-found failure.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Programs.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.Programs.Responses;

namespace Brivitro.Application.Features.Programs.Queries.GetDetailedProgram;

internal sealed class GetDetailedProgramQueryHandler : IQueryRequestHandler<GetDetailedProgramQuery,
    DetailedProgramResponse>
{
    private readonly IUnitOfWork unitOfWork;

    public GetDetailedProgramQueryHandler(IUnitOfWork unitOfWork) => this.unitOfWork = unitOfWork;

    public async Task<Result<DetailedProgramResponse>> Handle(
        GetDetailedProgramQuery request,
        CancellationToken cancellationToken)
    {
        var response = await this.unitOfWork.ProgramsRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<DetailedProgramResponse>(request.Id, cancellationToken);

        // A found response becomes a successful result; null, meaning no program with that id,
        // becomes the ProgramErrors.notFound failure.
        return response is not null ? response : Result<DetailedProgramResponse>.Failure(ProgramErrors.notFound);
    }
}
