/*
 * Defines the column tooltip request, keyed by object id, together with its authorizer and
 * validator. The authorizer pairs the request's id with the Column object type and applies the
 * Visible requirement. The validator runs MustBeValidId first, and only when that passes does it
 * check that the column exists, reporting the columns not-found code and message otherwise.
 */
using MediatR;
using System;
using FluentValidation;
using Brivitro.Persistence;
using Brivitro.Application.Features.Columns.Errors;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Common.Validations;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Application.Features.Tooltips.Queries.GetColumnTooltip;

public record GetColumnTooltipQuery(int ObjectId) : IQueryRequest<GetColumnTooltipQueryResponse>
{ }

public class GetColumnTooltipQueryAuthorizer : PermissionAuthorizer<GetColumnTooltipQuery>
{
    public GetColumnTooltipQueryAuthorizer()
    {
        RequireFor(
            async request => await System.Threading.Tasks.Task.FromResult(new ObjectIdWithType(request.ObjectId, ObjectType.Column)))
            .Visible();
    }
}

public class GetColumnTooltipQueryValidator : AbstractValidator<GetColumnTooltipQuery>
{
    public GetColumnTooltipQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(x => x.ObjectId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(x => x.ObjectId)
                    .MustAsync(async (objectId, cancellation) =>
                        await unitOfWork.ColumnsRepository.ExistsAsync(objectId, cancellation))
                    .WithErrorCode(ColumnErrors.notFound.Code)
                    .WithMessage(ColumnErrors.notFound.Description);
            });
    }
}
