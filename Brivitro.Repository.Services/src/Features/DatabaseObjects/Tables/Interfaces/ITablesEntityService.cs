/*
 * Declares the read contract for table-like objects, where most lookups take an id plus a
 * SharedObjectTypeEnum.ObjectType. It covers single-object reads (overview, page data,
 * description, script, containers, object descriptions), diagram data, relationship queries that
 * accept several parent ids at once, and permission checks. ProcessTables takes the same IList of
 * Tables entities that ITablesQueryService returns and yields TablesEntityDTO collections. This
 * type match links the entity-level query service to this DTO-level one.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Features.Relationships;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Features.Relationships.Enums;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Shared.Enums;
using Sieve.Models;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Interfaces
{
    public interface ITablesEntityService : IBaseObjectService, IObjectCustomFields, INameableObjectService
    {
        Task<CollectionDTO<GlossaryEntryDTO>> GetGlossaryEntries(int tableViewId, SharedObjectTypeEnum.ObjectType objectType, OffsetLimitFilterParameters<GlossaryEntryFiltersEnum.GlossaryEntryFilters> parameters, CancellationToken ct = default);
        /// <summary>
        /// parentId is an array, so relationships for several parents are requested in one call.
        /// The join and parameters arguments default to null.
        /// </summary>
        Task<CollectionDTO<RelationshipDTO>> GetRelationships(RelationshipTypeEnum type, int[] parentId, RelationshipsJoinsEnum.RelationshipsJoins[] join = null, OffsetLimitFilterParameters<RelationshipFiltersEnum.RelationshipFilters> parameters = null, CancellationToken ct = default);
        Task<bool> HasPermission(int id, RoleActionType.RoleAction roleAction);
        /// <summary>
        /// The name is singular, unlike GetPermissions on the column, procedure and trigger
        /// services, yet it still returns a collection of RoleAction values.
        /// </summary>
        Task<IEnumerable<RoleActionType.RoleAction>> GetPermission(int id);
        Task<DescriptionDTO> GetDescription(int objectId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
        /// <summary>
        /// The filter parameters are optional here, whereas GetDiagramRootData takes no filter
        /// parameters at all.
        /// </summary>
        Task<CollectionDTO<TablesEntityDTO>> GetDiagramData(int id, SharedObjectTypeEnum.ObjectType objectType, OffsetLimitFilterParameters<TableFiltersEnum.TableFilters> parameters = null, CancellationToken ct = default);
        Task<CollectionDTO<TablesEntityDTO>> GetObjectsWithDatabase(int id, CancellationToken ct = default);
        Task<TablesEntityDTO> GetOverviewData(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
        Task<TablesEntityDTO> GetPageData(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
        /// <summary>
        /// Three relationship queries share the type-then-parent-ids shape. GetRelationships adds
        /// optional joins, GetRelationshipDiagramData adds the object type with optional
        /// offset-limit parameters, and GetRelationshipList adds the object type with a required
        /// SieveModel.
        /// </summary>
        Task<CollectionDTO<RelationshipDTO>> GetRelationshipDiagramData(RelationshipTypeEnum type, int[] parentId, SharedObjectTypeEnum.ObjectType objectType, OffsetLimitFilterParameters<RelationshipFiltersEnum.RelationshipFilters> parameters = null, CancellationToken ct = default);
        Task<CollectionDTO<RelationshipDTO>> GetRelationshipList(RelationshipTypeEnum type, int[] parentId, SharedObjectTypeEnum.ObjectType objectType, SieveModel sieveModel, CancellationToken ct = default);
        Task<TablesEntityDTO> GetDiagramRootData(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
        Task<ScriptDTO> GetScript(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
        Task<LinkedContainersDTO> GetContainers(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
        Task<ObjectDescriptionsDTO> GetObjectDescriptions(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
        /// <summary>
        /// The argument order differs from ProcessProceduresAsync: here the object type comes first
        /// and the entity list second.
        /// </summary>
        Task<CollectionDTO<TablesEntityDTO>> ProcessTables(SharedObjectTypeEnum.ObjectType objectType, IList<Brivitro.Repository.EntityFrameworkModel.Models.Tables> tables, CancellationToken ct = default);
    }
}
