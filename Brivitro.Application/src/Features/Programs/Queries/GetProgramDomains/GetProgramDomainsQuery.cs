/*
 * Request message asking for the domains of the program with the given Id, answered with a
 * collection of simple domain responses.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Domains;

namespace Brivitro.Application.Features.Programs.Queries.GetProgramDomains;

public record GetProgramDomainsQuery(
        int Id) :
    IQueryRequest<CollectionResponse<SimpleDomainResponse>>;
