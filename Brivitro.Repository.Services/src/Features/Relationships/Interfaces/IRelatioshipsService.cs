using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Shared.Enums;
using Sieve.Models;

namespace Brivitro.Repository.Services.Features.Relationships.Interfaces;

/// <summary>
/// Relationship queries by column, parent object or diagram.
/// </summary>
public interface IRelatioshipsService : IRelationshipsBaseService
{
	/// <summary>
	/// Gets collection of relationship DTOs with given column id.
	/// If column doesn't exist empty Collection is returned
	/// </summary>
	/// <param name="columnId">Column id</param>
	/// <param name="sieveModel"></param>
	/// <returns>Collection of Relationship DTOs</returns>
	Task<CollectionDTO<RelationshipDTO>> GetObjectsByColumnId(int columnId, SieveModel sieveModel, CancellationToken ct = default);
	/// <summary>
	/// Returns list of relationships for the given parent object
	/// </summary>
	/// <param name="objectType">Parent object type</param>
	/// <param name="parentIds">Parent object ids</param>
	/// <param name="sieveModel">Parameters</param>
	/// <param name="ct"></param>
	/// <returns></returns>
	Task<CollectionDTO<RelationshipDTO>> GetList(SharedObjectTypeEnum.ObjectType objectType, int[] parentIds, SieveModel sieveModel, CancellationToken ct = default);
	/// <summary>
	/// Returns relationships for Relationship Diagram
	/// </summary>
	/// <param name="objectType">Parent object type</param>
	/// <param name="parentIds">Parent object ids</param>
	/// <param name="parameters">Parameters</param>
	/// <param name="ct"></param>
	/// <returns></returns>
	Task<CollectionDTO<RelationshipDTO>> GetRelationshipDiagramData(SharedObjectTypeEnum.ObjectType objectType, int[] parentIds, OffsetLimitFilterParameters<RelationshipFiltersEnum.RelationshipFilters> parameters = null, CancellationToken ct = default);
	/// <summary>
	/// Returns non CustomField Properties of Relationship for area diagram.
	/// </summary>
	/// <param name="parameters">Property name filters (Limit, Offset and Filters of boolean type)</param>
	/// <param name="parentIds">Object Ids</param>
	Task<List<TablesRelations>> GetTablesRelationsForAreaDiagram(OffsetLimitFilterParameters<RelationshipFiltersEnum.RelationshipFilters> parameters, CancellationToken ct = default, params int[] parentIds);
}
