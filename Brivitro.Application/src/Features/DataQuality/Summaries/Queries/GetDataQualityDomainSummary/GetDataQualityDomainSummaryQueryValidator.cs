/*
 * Validates a domain summary query in stages. The id must pass the shared id rule and name an
 * existing domain. Only then does the dependent rule gather the database types linked to the
 * domain itself and to every area nested under it, and require at least one of them to support
 * data quality. Domain-level types come from the domains repository and area-level types from the
 * areas repository.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Domains.Errors;
using Brivitro.Persistence;
using FluentValidation;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Application.Features.DataQuality._Errors;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityDomainSummary
{
    public sealed class GetDataQualityDomainSummaryQueryValidator : AbstractValidator<GetDataQualityDomainSummaryQuery>
    {
        public GetDataQualityDomainSummaryQueryValidator(IUnitOfWork unitOfWork)
        {
            RuleFor(query => query.DomainId)
                .MustBeValidId()
                .ChildRules(domainId =>
                {
                    domainId.RuleFor(id => id)
                        .MustAsync(
                            async (id, cancellationToken) => await unitOfWork.DomainsRepository.ExistsAsync(id, cancellationToken))
                        .WithMessage(DomainErrors.notFound.Description)
                        .WithErrorCode(DomainErrors.notFound.Code);
                })
                .DependentRules(() =>
                {
                    RuleFor(query => query.DomainId)
                        .MustAsync(async (id, cancellationToken) =>
                        {
                            // Holds the ids of the areas nested under the domain, not database
                            // types; they are passed to the areas repository two lines below.
                            var linkedAreaDatabasesTypes = await unitOfWork.DomainsRepository.GetNestedAreaIdsAsync(id, cancellationToken);
                            // Database types linked to the domain itself, kept apart from those
                            // reached through its areas.
                            var domainDatabasesTypes = await unitOfWork.DomainsRepository.GetLinkedDatabasesTypes(id, cancellationToken);
                            var areaDatabasesTypes = await unitOfWork.AreasRepository.GetLinkedDatabasesTypes(linkedAreaDatabasesTypes, cancellationToken);
                            
                            // Union merges both lists and drops repeated type strings, so a type
                            // linked both to the domain and to one of its areas is converted only
                            // once.
                            var databasesSupport = domainDatabasesTypes.Union(areaDatabasesTypes)
                                .Select(databaseType => Shared.Enums.SharedDatabaseTypeEnum.StringToType(databaseType))
                                .Select(databaseType => DatabaseSupportFactoryShared.GetDatabaseSupport(databaseType));

                            // Passes if any one type supports data quality. A domain with no
                            // linked databases, directly or through its areas, gives an empty
                            // sequence, so Any returns false and the assets-not-supported error is
                            // reported.
                            return databasesSupport.Any(databaseSupport => databaseSupport.SupportsDataQuality);
                        }).WithMessage(DataQualityErrors.assetsNotSupported.Description)
                        .WithErrorCode(DataQualityErrors.assetsNotSupported.Code);
                });
        }
    }
}
