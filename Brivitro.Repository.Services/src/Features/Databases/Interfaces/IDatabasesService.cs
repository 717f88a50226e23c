/*
 * Declares the database read contract on top of IObjectCustomFields, INameableObjectService and
 * IBaseDatabasesService. It groups grid counts and statistics, single database reads by id,
 * diagram data, linked containers, and listings of triggers, procedure entities and relationships
 * with their counts. Several members share shapes with other services: GetObjectsWithDatabase and
 * GetDiagramData have the same signatures as on ITablesEntityService, and GetTriggers and
 * GetTriggersCount match ITriggersService.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Triggers.DTO;
using Sieve.Models;
using Brivitro.Repository.Services.Features.Databases.DTO;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Features.LinkedAssets.DTO;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.Features.Relationships;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Shared.Enums;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;

namespace Brivitro.Repository.Services.Features.Databases.Interfaces
{
    public interface IDatabasesService : IObjectCustomFields, INameableObjectService, IBaseDatabasesService
    {
        /// <summary>
        /// Takes the same CustomSieveModel that IDatabasesDataProvider uses for its grid row count.
        /// </summary>
        Task<int> GetDataGridRowCount(CustomSieveModel customSieveModel, CancellationToken ct = default);
        /// <summary>
        /// The cancellation token has no default here, so every caller must pass one.
        /// </summary>
        Task<IEnumerable<DatabaseGridStatisticsDTO>> GetDataGridStatistics(CancellationToken ct);
        Task<DatabaseDTO> GetObject(int id, CancellationToken ct = default);
        Task<DatabaseDTO> GetPageData(int id, CancellationToken ct = default);
        Task<IEnumerable<ObjectLinkDTO>> GetAvailableTypes(int id, CancellationToken ct = default);
        /// <summary>
        /// Diagram relationships are requested by a single database id, with optional offset-limit
        /// filters.
        /// </summary>
        Task<CollectionDTO<RelationshipDTO>> GetDiagramRelationships(int id, OffsetLimitFilterParameters<RelationshipFiltersEnum.RelationshipFilters> parameters = null, CancellationToken ct = default);
        Task<CollectionDTO<TriggerDTO>> GetTriggers(SieveModel sieveModel, CancellationToken ct = default);
        Task<int> GetTriggersCount(SieveModel sieveModel, CancellationToken ct = default);
        Task<CollectionDTO<TablesEntityDTO>> GetObjectsWithDatabase(int id, CancellationToken ct = default);
        Task<CollectionDTO<TablesEntityDTO>> GetDiagramData(int id, SharedObjectTypeEnum.ObjectType objectType, OffsetLimitFilterParameters<TableFiltersEnum.TableFilters> parameters = null, CancellationToken ct = default);
        /// <summary>
        /// GetRelationshipCollection and its count take the database id as a separate argument from
        /// the SieveModel.
        /// </summary>
        Task<CollectionDTO<RelationshipDTO>> GetRelationshipCollection(int databaseId, SieveModel sieveModel, CancellationToken ct = default);
        Task<int> GetRelationshipCollectionCount(int databaseId, SieveModel sieveModel, CancellationToken ct = default);
        Task<CollectionDTO<ProcedureEntityDTO>> GetProcedureEntities(SieveModel sieveModel, CancellationToken ct = default);
        Task<int> GetProcedureEntitiesCount(SieveModel sieveModel, CancellationToken ct = default);
        Task<LinkedContainersDTO> GetContainers(int id, CancellationToken ct = default);
    }
}
