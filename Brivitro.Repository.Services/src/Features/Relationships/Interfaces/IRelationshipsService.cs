using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Shared.Enums;
using Sieve.Models;

namespace Brivitro.Repository.Services.Features.Relationships.Interfaces;

/// <summary>
/// Lists relationships under a database.
/// </summary>
public interface IRelationshipsService
{
	/// <summary>
	/// Gets collection of relationship DTOs with given database as a parent
	/// </summary>
	/// <param name="parentId">Database id</param>
	/// <param name="parameters">DTO contains parameters on how to retrive information. Defaults filters: Filters by default are matched to <see cref="RelationshipFiltersEnum"/></param>
	/// <returns>Collection of relationship DTOs</returns>
	Task<CollectionDTO<RelationshipDTO>> GetDiagramObjects(int parentId, OffsetLimitFilterParameters<RelationshipFiltersEnum.RelationshipFilters> parameters = null, CancellationToken ct = default);

	/// <summary>
	/// Sieve-driven list for one database.
	/// </summary>
	Task<CollectionDTO<RelationshipDTO>> GetObjectList(int databaseId, SieveModel sieveModel, CancellationToken ct = default);

	/// <summary>
	/// Takes the same Sieve model as GetObjectList, so counts match the list.
	/// </summary>
	Task<int> GetObjectListCount(int databaseId, SieveModel sieveModel, CancellationToken ct = default);
}
