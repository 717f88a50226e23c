using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksLog;

/// <summary>
/// Represents a query to retrieve a paginated or collection of badge links log.
/// </summary>
public class GetLinksLogQuery : SieveModel, IQueryRequest<CollectionResponse<BadgeLinkLogEntryDTO>>
{
}
