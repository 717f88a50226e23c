/*
 * Filter, sort and optional paging inputs for listing programs, exposed through ICustomSieveModel.
 */
using Brivitro.Public.Models.Public.v1.Common.Sieve;

namespace Brivitro.Public.Models.Public.v1.Features.Programs;

public class ProgramsQueryParameters : ICustomSieveModel
{
    public string Filters { get; init; }

    public int? Page { get; init; }

    public int? PageSize { get; init; }

    public string Sorts { get; init; }
}
