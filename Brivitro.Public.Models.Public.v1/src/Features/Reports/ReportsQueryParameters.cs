/*
 * Filter, sort and optional paging inputs for listing reports, exposed through ICustomSieveModel.
 */
using Brivitro.Public.Models.Public.v1.Common.Sieve;

namespace Brivitro.Public.Models.Public.v1.Features.Reports;

public class ReportsQueryParameters : ICustomSieveModel
{
    public string Filters { get; init; }

    public int? Page { get; init; }

    public int? PageSize { get; init; }

    public string Sorts { get; init; }
}
