using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Public.Models.Public.v1.Common;
using LicenseEnum = Brivitro.LicenseShared.Licenses.Enums.FunctionalityEnum;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksLogCount;

/// <summary>
/// Represents a query to get count of badge links log.
/// </summary>
public class GetLinksLogCountQuery : SieveModel, IQueryRequest<int>
{
}
