/*
 * Validates the tabs-by-id query. The id must first pass the shared valid-id rule, and the
 * dashboard must then exist, or the dashboard not-found error code and message are reported.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Dashboards.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Dashboards.Queries.GetDashboardTabsById;

public class GetDashboardTabsByIdQueryValidator : AbstractValidator<GetDashboardTabsByIdQuery>
{
    public GetDashboardTabsByIdQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(query => query.DashboardId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(query => query.DashboardId)
                    .MustAsync(async (dashboardId, cancellationToken) =>
                        await unitOfWork.DashboardsRepository.GetByIdAsync(dashboardId, cancellationToken) is not null)
                    .WithErrorCode(DashboardErrors.notFound.Code)
                    .WithMessage(DashboardErrors.notFound.Description);
            });
    }
}
