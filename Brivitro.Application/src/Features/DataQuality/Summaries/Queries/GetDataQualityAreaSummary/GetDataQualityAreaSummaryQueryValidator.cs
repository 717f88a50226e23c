/*
 * Validates an area summary query in stages. The id must first pass the shared id rule and name an
 * existing area. Only when those pass is the second rule checked: at least one database linked to
 * the area or to any area nested under it must support data quality. Each stage reports its own
 * error code and message.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Areas.Errors;
using Brivitro.Persistence;
using FluentValidation;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Application.Features.DataQuality._Errors;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityAreaSummary
{
    public sealed class GetDataQualityAreaSummaryQueryValidator : AbstractValidator<GetDataQualityAreaSummaryQuery>
    {
        public GetDataQualityAreaSummaryQueryValidator(IUnitOfWork unitOfWork)
        {
            // ChildRules runs the existence lookup as a nested rule on the id, so a failed lookup
            // counts as a failure of this rule chain and keeps the dependent rule from running.
            RuleFor(query => query.AreaId)
                .MustBeValidId()
                .ChildRules(areaId =>
                {
                    areaId.RuleFor(id => id)
                        .MustAsync(
                            async (id, cancellationToken) => await unitOfWork.AreasRepository.ExistsAsync(id, cancellationToken))
                        .WithMessage(AreaErrors.notFound.Description)
                        .WithErrorCode(AreaErrors.notFound.Code);
                })
                .DependentRules(() =>
                {
                    // The support rule sits in DependentRules so the nested-area and database
                    // lookups only run for an area already known to exist.
                    RuleFor(query => query.AreaId)
                        .MustAsync(async (id, cancellationToken) =>
                        {
                            // Holds the ids of areas nested under this area; the next step appends
                            // the area's own id so that its directly linked databases are included
                            // too.
                            var linkedAreaDatabasesTypes = await unitOfWork.AreasRepository.GetNestedAreaIdsAsync(id, cancellationToken);
                            // Each linked database type string is turned into the shared type enum
                            // and then into the support object for that type.
                            var databasesSupport = 
                                (await unitOfWork.AreasRepository.GetLinkedDatabasesTypes(linkedAreaDatabasesTypes.Concat(new []{ id }), cancellationToken))
                                .Select(databaseType => Shared.Enums.SharedDatabaseTypeEnum.StringToType(databaseType))
                                .Select(databaseType => DatabaseSupportFactoryShared.GetDatabaseSupport(databaseType));

                            // One supporting type is enough: types where only the second supports
                            // data quality pass. An area with no linked databases gives an empty
                            // sequence, so Any returns false and the query fails with the
                            // assets-not-supported error.
                            return databasesSupport.Any(databaseSupport => databaseSupport.SupportsDataQuality);
                        }).WithMessage(DataQualityErrors.assetsNotSupported.Description)
                        .WithErrorCode(DataQualityErrors.assetsNotSupported.Code);
                });
        }
    }
}
