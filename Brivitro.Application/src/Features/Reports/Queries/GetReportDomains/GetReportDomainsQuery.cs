/*
 * Defines the request for one report's domains, selected by Id and answered as a collection of
 * simple domain responses.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Domains;

namespace Brivitro.Application.Features.Reports.Queries.GetReportDomains
{
    public record GetReportDomainsQuery(int Id) : IQueryRequest<CollectionResponse<SimpleDomainResponse>>;
}
