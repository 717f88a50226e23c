/*
 * Loads one program projected straight into the simple response shape, and turns a missing row
 * into the program not-found error instead of a null response.
 */
namespace Brivitro.Application.Features.Programs.Queries.GetSimpleProgram;

using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Programs.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.Programs.Responses;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

internal sealed class GetSimpleProgramQueryHandler : IQueryRequestHandler<GetSimpleProgramQuery, SimpleProgramResponse>
{
    private readonly IUnitOfWork unitOfWork;

    public GetSimpleProgramQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<SimpleProgramResponse>> Handle(GetSimpleProgramQuery request, CancellationToken cancellationToken)
    {
        // The repository projects the program with this id into the response type, and the next
        // line treats a null result as no match.
        var response = await this.unitOfWork.ProgramsRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<SimpleProgramResponse>(request.Id, cancellationToken);
        // A non-null response converts implicitly into a successful result, while null becomes a
        // failure carrying ProgramErrors.notFound.
        return response is not null ? response : Result<SimpleProgramResponse>.Failure(ProgramErrors.notFound);
    }
}
