using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Interfaces.Mediator.Query;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Domains;

namespace Brivitro.Application.Features.DataSets.Queries.GetDataSetDomains;

/// <summary>
/// Represents a query to retrieve domains for a data set.
/// </summary>
public record GetDataSetDomainsQuery(int Id) : IQueryRequest<CollectionResponse<SimpleDomainResponse>>;
