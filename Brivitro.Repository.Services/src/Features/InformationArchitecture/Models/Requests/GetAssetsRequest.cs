/*
 * Binds a get-assets request: the domain and object type come from the route, plus a nested-area
 * flag, a subtype and the Sieve paging options.
 */
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Models.Requests;

public class GetAssetsRequest : SieveModel
{
    [FromRoute] public string DomainType { get; init; }
    [FromRoute] public string ObjectType { get; init; }
    public bool IncludeNestedAreas { get; init; }

    public string ObjectSubtype { get; init; }
}
