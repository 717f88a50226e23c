/*
 * Describes optional filter and sort strings and paging numbers, each settable only during
 * initialization.
 */
namespace Brivitro.Public.Models.Public.v1.Common.Sieve;

public interface ICustomSieveModel
{
    string? Filters { get; init; }

    string? Sorts { get; init; }

    int? Page { get; init; }

    int? PageSize { get; init; }
}
