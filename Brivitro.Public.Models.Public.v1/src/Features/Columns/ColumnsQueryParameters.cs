/*
 * Holds the filter and sort expressions and the optional page number and page size for a column
 * listing query, through ICustomSieveModel.
 */
using Brivitro.Public.Models.Public.v1.Common.Sieve;

namespace Brivitro.Public.Models.Public.v1.Features.Columns;

public class ColumnsQueryParameters : ICustomSieveModel
{
    public string Filters { get; init; }

    public string Sorts { get; init; }
    
    public int? Page { get; init; }

    public int? PageSize { get; init; }
}
