/*
 * Accepts a column history request only when three checks pass: the column id is valid, the column
 * exists in the columns repository, and its projected database type supports data quality. The
 * support rule sits in DependentRules, so it is skipped when an earlier rule fails. This lets the
 * projection rely on the column existing.
 */
using FluentValidation;
using Brivitro.Application.Features.Columns.Errors;
using Brivitro.Persistence;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataQuality._Errors;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.GetDataQualityColumnSummaryHistory;

public sealed class GetDataQualityColumnSummaryHistoryQueryValidator : AbstractValidator<GetDataQualityColumnSummaryHistoryQuery>
{
    public GetDataQualityColumnSummaryHistoryQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(query => query.ColumnId).MustBeValidId().ChildRules(columnId =>
        {
			columnId.RuleFor(id => id)
                .MustAsync((id, cancellationToken) => unitOfWork.ColumnsRepository.ExistsAsync(id, cancellationToken))
                .WithMessage(ColumnErrors.notFound.Description)
                .WithErrorCode(ColumnErrors.notFound.Code);
        })
        .DependentRules(() =>
        {
            RuleFor(query => query.ColumnId)
                .MustAsync(async (id, cancellationToken) =>
                {
                    var column = await unitOfWork.ColumnsRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<DatabaseIdWithType>(id, cancellationToken);
                    // The Type string from the projection is turned into the shared database type
                    // enum. The support object chosen for that type then decides, through
                    // SupportsDataQuality, whether the request passes.
                    var type = SharedDatabaseTypeEnum.StringToType(column.Type);
                    var databaseSupport = DatabaseSupportFactoryShared.GetDatabaseSupport(type, false);
                    return databaseSupport.SupportsDataQuality;
                })
                .WithMessage(DataQualityErrors.notSupported.Description)
                .WithErrorCode(DataQualityErrors.notSupported.Code);
        });
    }
}
