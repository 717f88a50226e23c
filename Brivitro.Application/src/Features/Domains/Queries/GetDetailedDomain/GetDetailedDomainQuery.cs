/*
 * Query for one domain's detailed view, selected by id.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.Domains;

namespace Brivitro.Application.Features.Domains.Queries.GetDetailedDomain;

public record GetDetailedDomainQuery(int Id) : IQueryRequest<DetailedDomainResponse>;
