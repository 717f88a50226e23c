/*
 * Query counting tables without a primary key. It has Sieve options plus a TermName that ASP.NET
 * Core binds from the route. Its authorizer requires the CustomDomains license functionality.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;

namespace Brivitro.Application.Features.StewardHub.Queries.GetTablesWithoutPKCount;

public sealed class GetTablesWithoutPKCountQuery : SieveModel, IQueryRequest<int>
{
    /// <summary>
    /// Read from the URL route segment, not the query string or body.
    /// </summary>
    [FromRoute] public string TermName { get; init; }
}

public class GetTablesWithoutPKCountQueryAuthorizer : PermissionAuthorizer<GetTablesWithoutPKCountQuery>
{
    public GetTablesWithoutPKCountQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.CustomDomains);
    }
}
