/*
 * Fetches the detailed view of one area by id. A null from the repository becomes the shared
 * not-found failure, and any other value is returned as success.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Areas.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using FluentValidation;

namespace Brivitro.Application.Features.Areas.Queries.GetDetailedArea;

public record GetDetailedAreaQuery(int Id) : IQueryRequest<DetailedAreaResponse>;

internal sealed class GetDetailedAreaQueryHandler : IQueryRequestHandler<GetDetailedAreaQuery, DetailedAreaResponse>
{
    private readonly IUnitOfWork unitOfWork;

    public GetDetailedAreaQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }
    public async Task<Result<DetailedAreaResponse>> Handle(GetDetailedAreaQuery request, CancellationToken cancellationToken)
    {
        var detailedArea = await unitOfWork.AreasRepository.GetDetailedAreaByIdAsync(request.Id, cancellationToken);
        // Null is how the repository signals that no area has this id, so it is turned into a
        // typed failure rather than returned as a null success value.
        if (detailedArea is null)
        {
            return Result<DetailedAreaResponse>.Failure(AreaErrors.notFound);
        }

        return Result<DetailedAreaResponse>.Success(detailedArea);
    }
}

public class GetDetailedAreaQueryValidator : AbstractValidator<GetDetailedAreaQuery>
{
    public GetDetailedAreaQueryValidator()
    {
        // Only the form of the id is checked here, so existence is decided in the handler through
        // the null check.
        RuleFor(getDetailedAreaQuery => getDetailedAreaQuery.Id)
            .MustBeValidId();
    }
}
