/*
 * Fetches the simple view of one area by id, mirroring the detailed query. A null from the
 * repository becomes the shared not-found failure, and the validator checks only the form of the
 * id.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Areas.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using FluentValidation;

namespace Brivitro.Application.Features.Areas.Queries.GetSimpleArea;

public record GetSimpleAreaQuery(int Id) : IQueryRequest<SimpleAreaResponse>;

internal sealed class GetSimpleAreaQueryHandler : IQueryRequestHandler<GetSimpleAreaQuery, SimpleAreaResponse>
{
    private readonly IUnitOfWork unitOfWork;

    public GetSimpleAreaQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }
    public async Task<Result<SimpleAreaResponse>> Handle(GetSimpleAreaQuery request, CancellationToken cancellationToken)
    {
        var simpleArea = await unitOfWork.AreasRepository.GetSimpleAreaByIdAsync(request.Id, cancellationToken);
        // A null result means no matching area, so the caller receives the not-found code instead
        // of an empty response.
        if (simpleArea is null)
        {
            return Result<SimpleAreaResponse>.Failure(AreaErrors.notFound);
        }

        return Result<SimpleAreaResponse>.Success(simpleArea);
    }
}

public class GetSimpleAreaQueryValidator : AbstractValidator<GetSimpleAreaQuery>
{
    public GetSimpleAreaQueryValidator()
    {
        RuleFor(getSimpleAreaQuery => getSimpleAreaQuery.Id)
            .MustBeValidId();
    }
}
