/*
 * Defines the database tooltip request, keyed by object id, with its authorizer and validator. The
 * authorizer pairs the id with the Database object type and applies the Visible requirement.
 * Validation runs MustBeValidId first. Only if that passes does the dependent rule ask the data
 * sources repository whether the record exists, failing with the data source not-found code and
 * message.
 */
using MediatR;
using System;
using FluentValidation;
using Brivitro.Persistence;
using Brivitro.Application.Features.DataSources.Errors;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Common.Validations;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Application.Features.Tooltips.Queries.GetDatabaseTooltip;

public record GetDatabaseTooltipQuery(int ObjectId) : IQueryRequest<GetDatabaseTooltipQueryResponse>
{
}

public class GetDatabaseTooltipQueryAuthorizer : PermissionAuthorizer<GetDatabaseTooltipQuery>
{
    public GetDatabaseTooltipQueryAuthorizer()
    {
        RequireFor(
            async request => await System.Threading.Tasks.Task.FromResult(new ObjectIdWithType(request.ObjectId, ObjectType.Database)))
            .Visible();
    }
}

public class GetDatabaseTooltipQueryValidator : AbstractValidator<GetDatabaseTooltipQuery>
{
    public GetDatabaseTooltipQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(x => x.ObjectId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(x => x.ObjectId)
                    .MustAsync(async (objectId, cancellation) =>
                        await unitOfWork.DataSourcesRepository.ExistsAsync(objectId, cancellation))
                    .WithErrorCode(DataSourceErrors.notFound.Code)
                    .WithMessage(DataSourceErrors.notFound.Description);
            });
    }
}
