/*
 * Rejects a table summary request unless three checks pass: the id is valid, it names an existing
 * row in the data sets repository, and that row's database type supports data quality. The support
 * check is attached through DependentRules, so it runs only when the id and existence rules before
 * it pass.
 */
using FluentValidation;
using Brivitro.Application.Features.DataSets.Errors;
using Brivitro.Persistence;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataQuality._Errors;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityTableSummary;

public sealed class GetDataQualityTableSummaryQueryValidator : AbstractValidator<GetDataQualityTableSummaryQuery>
{
    public GetDataQualityTableSummaryQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(query => query.TableId).MustBeValidId().ChildRules(tableId =>
        {
			tableId.RuleFor(id => id)
                .MustAsync((id, cancellationToken) => unitOfWork.DataSetsRepository.ExistsAsync(id, cancellationToken))
                .WithMessage(DataSetErrors.notFound.Description)
                .WithErrorCode(DataSetErrors.notFound.Code);
        })
        .DependentRules(() =>
        {
            RuleFor(query => query.TableId)
                .MustAsync(async (id, cancellationToken) =>
                {
                    // The existence check has already succeeded at this point, which is why the
                    // projected row is dereferenced without a null check. The stored type string
                    // is converted to the shared enum, and the support object for that type
                    // answers whether data quality is available.
                    var table = await unitOfWork.DataSetsRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<DatabaseIdWithType>(id, cancellationToken);
                    var type = SharedDatabaseTypeEnum.StringToType(table.Type);
                    var databaseSupport = DatabaseSupportFactoryShared.GetDatabaseSupport(type, false);
                    return databaseSupport.SupportsDataQuality;
                })
                .WithMessage(DataQualityErrors.notSupported.Description)
                .WithErrorCode(DataQualityErrors.notSupported.Code);
        });
    }
}
