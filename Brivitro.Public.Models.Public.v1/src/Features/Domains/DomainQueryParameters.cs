/*
 * Filter, sort and optional paging inputs for listing domains, exposed through ICustomSieveModel.
 */
using Brivitro.Public.Models.Public.v1.Common.Sieve;

namespace Brivitro.Public.Models.Public.v1.Features.Domains;

public class DomainQueryParameters : ICustomSieveModel
{
    public string Filters { get; init; }

    public int? Page { get; init; }

    public int? PageSize { get; init; }

    public string Sorts { get; init; }
}
