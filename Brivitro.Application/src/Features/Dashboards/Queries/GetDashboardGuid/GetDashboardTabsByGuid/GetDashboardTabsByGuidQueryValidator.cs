/*
 * Validates the tabs query in two stages. The Guid must first be non-empty, and only then is the
 * dashboard looked up. It must exist and be flagged as a system dashboard. Both failures report
 * INVALID_ID.
 */
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Dashboards.Queries.GetDashboardGuid.GetDashboardTabsByGuid;

public class GetDashboardTabsByGuidQueryValidator : AbstractValidator<GetDashboardTabsByGuidQuery>
{
    public GetDashboardTabsByGuidQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(query => query.Guid)
            .NotEmpty()
            .WithErrorCode("INVALID_ID")
            .DependentRules(() =>
            {
                RuleFor(query => query.Guid)
                    .MustAsync(async (guid, cancellationToken) =>
                    {
                        var typeFromList = await unitOfWork.DashboardsRepository.GetDashboardByGuidAsync(guid, cancellationToken);
                        // The null-conditional check makes a missing dashboard fail validation
                        // instead of throwing.
                        return typeFromList?.IsSystem == true;
                    })
                    .WithErrorCode("INVALID_ID");
            });
    }
}
