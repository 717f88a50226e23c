/*
 * Declares queries over lookup values: a Sieve-driven grid with a separate count, a bounded sample
 * of one lookup's values, value counts for a column, and resolving a value id back to its lookup
 * id.
 */
using System.Threading;
using System.Threading.Tasks;
using Sieve.Models;
using Brivitro.Repository.Services.Features.Lookups.DTO;

namespace Brivitro.Repository.Services.Features.Lookups.Interfaces;

public interface ILookupValueService
{
    Task<LookupValuesGridDTO> GetLookupValuesGrid(SieveModel sieveModel, CancellationToken ct = default);

    Task<int> GetLookupValuesGridCount(SieveModel sieveModel, CancellationToken ct);

    /// <summary>
    /// The limit and fetchDescription arguments have no defaults, so every caller picks the sample
    /// size and whether descriptions are requested.
    /// </summary>
    Task<LookupValuesDTO> GetSampleValues(int lookupId, int limit, bool fetchDescription, CancellationToken ct);

    Task<ColumnLookupDTO> GetLookupValuesCount(int columnId, CancellationToken ct = default);

    Task<int> GetLookupId(int valueId, CancellationToken ct = default);
}
