/*
 * Requests one instance's failed rows, with Sieve filtering, sorting and paging.
 */
using Brivitro.Persistence.Features.DataQuality.Instances.Models;
using Sieve.Models;

namespace Brivitro.Persistence.Features.DataQuality.Instances.Queries.GetFailedRows;

public record GetFailedRowsQuery(int InstanceId, SieveModel SieveModel);
