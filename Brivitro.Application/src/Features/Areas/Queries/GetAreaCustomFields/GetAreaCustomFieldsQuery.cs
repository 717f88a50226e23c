/*
 * Reads the custom fields of one area, identified by its id. The handler passes the repository's
 * result through unchanged, so any failure comes from the repository rather than from this
 * handler. The validator first checks that the id has a valid form, and only then asks the
 * repository whether the area exists. A missing area is reported with the area not-found code and
 * description.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Areas.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using FluentValidation;

namespace Brivitro.Application.Features.Areas.Queries.GetAreaCustomFields;

public sealed record GetAreaCustomFieldsQuery(int AreaId) : IQueryRequest<CustomFieldCollection>;

internal sealed class GetAreaCustomFieldsQueryHandler : IQueryRequestHandler<GetAreaCustomFieldsQuery, CustomFieldCollection>
{
    private IUnitOfWork unitOfWork;

    public GetAreaCustomFieldsQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<CustomFieldCollection>> Handle(GetAreaCustomFieldsQuery request, CancellationToken cancellationToken)
    {
        // The repository already returns a Result, so there is no null check or wrapping here.
        return await unitOfWork.AreasRepository.GetCustomFieldsAsync(request.AreaId, cancellationToken);
    }
}

public class GetAreaCustomFieldsQueryValidator : AbstractValidator<GetAreaCustomFieldsQuery>
{
    public GetAreaCustomFieldsQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(query => query.AreaId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(query => query.AreaId)
                    .MustAsync(async (areaId, cancellationToken) =>
                    {
                        // A false result here fails validation with the not-found code, not a
                        // generic validation message.
                        return await unitOfWork.AreasRepository.ExistsAsync(areaId, cancellationToken);
                    })
                    .WithMessage(AreaErrors.notFound.Description)
                    .WithErrorCode(AreaErrors.notFound.Code);
            });
    }
}
