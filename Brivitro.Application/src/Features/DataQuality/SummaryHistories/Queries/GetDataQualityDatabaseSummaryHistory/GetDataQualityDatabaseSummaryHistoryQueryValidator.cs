/*
 * Checks a database history request in order. First the id must be valid and must exist in the
 * data sources repository. Only then, through DependentRules, is the database's type checked for
 * data quality support. A failure at either stage reports its own error message and code.
 */
using FluentValidation;
using Brivitro.Persistence;
using Brivitro.Application.Features.DataSources.Errors;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataQuality._Errors;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.GetDataQualityDatabaseSummaryHistory;

public sealed class GetDataQualityDatabaseSummaryHistoryQueryValidator : AbstractValidator<GetDataQualityDatabaseSummaryHistoryQuery>
{
    public GetDataQualityDatabaseSummaryHistoryQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(query => query.DatabaseId).MustBeValidId().ChildRules(databaseId =>
        {
			databaseId.RuleFor(id => id)
                .MustAsync((id, cancellationToken) => unitOfWork.DataSourcesRepository.ExistsAsync(id, cancellationToken))
                .WithMessage(DataSourceErrors.notFound.Description)
                .WithErrorCode(DataSourceErrors.notFound.Code);
        })
        .DependentRules(() =>
        {
            RuleFor(query => query.DatabaseId)
                .MustAsync(async (id, cancellationToken) =>
                {
                    // Here the row is projected to the Databases entity type rather than
                    // DatabaseIdWithType. Its Type string becomes the shared enum, and the support
                    // object for that type answers through SupportsDataQuality. The earlier
                    // existence rule is what makes reading database.Type without a null check
                    // workable.
                    var database = await unitOfWork.DataSourcesRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<Databases>(id, cancellationToken);
                    var type = SharedDatabaseTypeEnum.StringToType(database.Type);
                    var databaseSupport = DatabaseSupportFactoryShared.GetDatabaseSupport(type, false);
                    return databaseSupport.SupportsDataQuality;
                })
                .WithMessage(DataQualityErrors.notSupported.Description)
                .WithErrorCode(DataQualityErrors.notSupported.Code);
        });
    }
}
