/*
 * Validates a column summary query in stages. The column id must pass the shared id rule and then
 * name an existing column. Only after that does the dependent rule require the database type read
 * for that column to support data quality. Unlike the area and domain checks, this one looks at a
 * single type, not at any of several linked databases.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Columns.Errors;
using Brivitro.Persistence;
using FluentValidation;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Application.Features.DataQuality._Errors;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityColumnSummary
{
    public sealed class GetDataQualityColumnSummaryQueryValidator : AbstractValidator<GetDataQualityColumnSummaryQuery>
    {
        public GetDataQualityColumnSummaryQueryValidator(IUnitOfWork unitOfWork)
        {
            // The existence lookup is a child rule, so if it fails the dependent support check is
            // skipped.
            RuleFor(query => query.ColumnId)
                .MustBeValidId()
                .ChildRules(columnId =>
                {
                    columnId.RuleFor(id => id)
                    .MustAsync(
                        async (id, cancellationToken) => await unitOfWork.ColumnsRepository.ExistsAsync(id, cancellationToken))
                    .WithMessage(ColumnErrors.notFound.Description)
                    .WithErrorCode(ColumnErrors.notFound.Code);
                })
                .DependentRules(() =>
                {
                    RuleFor(query => query.ColumnId)
                        .MustAsync(async (id, cancellationToken) =>
                        {
                            // Projects the column to a database id with its type. The value is
                            // used without a null check, which relies on the existence rule above
                            // having passed.
                            var column = await unitOfWork.ColumnsRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<Repository.EntityFrameworkModel.QueryMappings.Common.DatabaseIdWithType>(id, cancellationToken);
                            var databaseSupport = DatabaseSupportFactoryShared.GetDatabaseSupport(Shared.Enums.SharedDatabaseTypeEnum.StringToType(column.Type));
                            // The result is the support flag for that one type; there is no
                            // fallback to other databases.
                            return databaseSupport.SupportsDataQuality;
                        }).WithMessage(DataQualityErrors.notSupported.Description)
                        .WithErrorCode(DataQualityErrors.notSupported.Code);
                }); ;
        }
    }
}
