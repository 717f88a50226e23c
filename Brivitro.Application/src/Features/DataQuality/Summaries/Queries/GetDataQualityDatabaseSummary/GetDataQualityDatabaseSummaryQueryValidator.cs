/*
 * Validates a database summary query in stages. The id must pass the shared id rule and then exist
 * in the data sources repository, which reports a data source not-found error. Only then does the
 * dependent rule load that database and require its type to support data quality, failing
 * otherwise with the not-supported error.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataSources.Errors;
using Brivitro.Persistence;
using FluentValidation;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Application.Features.DataQuality._Errors;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityDatabaseSummary
{
    public sealed class GetDataQualityDatabaseSummaryQueryValidator : AbstractValidator<GetDataQualityDatabaseSummaryQuery>
    {
        public GetDataQualityDatabaseSummaryQueryValidator(IUnitOfWork unitOfWork)
        {
            RuleFor(query => query.DatabaseId)
                .MustBeValidId()
                .ChildRules(databaseId =>
                {
                    // Existence is checked as a child rule so that a missing database stops the
                    // dependent rule, which dereferences the loaded record without a null check.
                    databaseId.RuleFor(id => id)
                    .MustAsync(
                        async (id, cancellationToken) => await unitOfWork.DataSourcesRepository.ExistsAsync(id, cancellationToken))
                    .WithMessage(DataSourceErrors.notFound.Description)
                    .WithErrorCode(DataSourceErrors.notFound.Code);
                })
                .DependentRules(() =>
                {
                    RuleFor(query => query.DatabaseId)
                        .MustAsync(async (id, cancellationToken) =>
                        {
                            // Loads the database record by id and reads its Type string, which is
                            // converted to the shared type enum and then to its support object.
                            var database = await unitOfWork.DataSourcesRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<Repository.EntityFrameworkModel.Models.Databases>(id, cancellationToken);
                            var databaseSupport = DatabaseSupportFactoryShared.GetDatabaseSupport(Shared.Enums.SharedDatabaseTypeEnum.StringToType(database.Type));
                            return databaseSupport.SupportsDataQuality;
                        }).WithMessage(DataQualityErrors.notSupported.Description)
                        .WithErrorCode(DataQualityErrors.notSupported.Code);
                }); ;
        }
    }
}
