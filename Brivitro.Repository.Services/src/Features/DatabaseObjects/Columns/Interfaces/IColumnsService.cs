/*
 * Declares the read side of the column feature. It covers single-column reads by id (overview,
 * page data, metadata, profiling) and collections tied to a column (glossary entries, keys,
 * relationships, linked and similar columns, feedback). It also lists table and report columns,
 * runs SieveModel-driven grid queries and checks permissions. It inherits IObjectCustomFields and
 * INameableObjectService, so an implementation must also serve those contracts. Most members take
 * an optional CancellationToken, but HasAnyEntries, HasPermission and GetPermissions take none.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Models;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.DTO;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.Keys.DTO;
using Brivitro.Repository.Services.Features.Profiling.DTO;
using Brivitro.Repository.Services.Features.Relationships;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Features.Relationships.Enums;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Shared.Enums;
using Sieve.Models;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Interfaces
{
    public interface IColumnsService : IObjectCustomFields, INameableObjectService
    {
        /// <summary>
        /// Both booleans and the filter object are passed through as given, and parameters defaults
        /// to null, so a caller may leave out paging and filtering entirely. GetReportColumns
        /// declares the same flags and parameter type for a report parent.
        /// </summary>
        Task<CollectionDTO<ColumnDTO>> GetTableColumns(int id, bool isSubColumnsRequest, bool joinCustomFields, OffsetLimitFilterParameters<ColumnFiltersEnum.ColumnFilters> parameters = null, CancellationToken cancellationToken = default);
        Task<ColumnDTO> GetOverview(int id, CancellationToken ct = default);
        Task<ColumnDTO> GetPageData(int id, CancellationToken ct = default);
        Task<MetadataDTO> GetMetadata(int id, CancellationToken ct = default);
        Task<CollectionDTO<GlossaryEntryDTO>> GetGlossaryEntries(int columnId, OffsetLimitFilterParameters<GlossaryEntryFiltersEnum.GlossaryEntryFilters> parameters, CancellationToken ct = default);
        Task<CollectionDTO<GlossaryEntryDTO>> GetGlossaryEntriesHierarchyByParentIdAsync(int parentId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
        /// <summary>
        /// GetKeys and GetKeyCount take the same column id and SieveModel, so one model can drive
        /// both the key collection and the integer count.
        /// </summary>
        Task<CollectionDTO<KeyDTO>> GetKeys(int columnId, SieveModel sieveModel, CancellationToken ct = default);
        Task<int> GetKeyCount(int columnId, SieveModel sieveModel, CancellationToken ct = default);
        /// <summary>
        /// The RelationshipTypeEnum argument comes before the column id and SieveModel.
        /// </summary>
        Task<CollectionDTO<RelationshipDTO>> GetRelationships(RelationshipTypeEnum type, int columnId, SieveModel sieveModel, CancellationToken ct = default);
        Task<IEnumerable<LinkedColumnContainer>> GetLinkedColumns(int columnId, SieveModel sieveModel, CancellationToken ct = default);
        Task<IEnumerable<ColumnDTO>> GetSimilarColumnsByNameOrTitle(int columnId, SieveModel sieveModel, CancellationToken ct = default);
        /// <summary>
        /// Feedback is addressed by an object id plus an objectClass string rather than by a column
        /// id alone. GetFeedbackCount takes the same three inputs, so one set of parameters serves
        /// both calls.
        /// </summary>
        Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int objectId, string objectClass, CollectionFeedbackParameters parameters = null, CancellationToken ct = default);
        Task<FeedbackCountsDTO> GetFeedbackCount(int objectId, string objectClass, CollectionFeedbackParameters parameters = null, CancellationToken ct = default);
        Task<ProfilingDTO> GetProfiling(int columnId, CancellationToken ct = default);
        Task<ValuesContainerDTO> GetProfilingValuesContainer(int columnId, CancellationToken ct = default);
        /// <summary>
        /// Takes no CancellationToken, so a caller has no way to cancel this check.
        /// </summary>
        Task<bool> HasAnyEntries(int parentId);
        Task<IEnumerable<ColumnDTO>> GetAllColumnsInHierarchicalOrder(int parentObjectId, SharedObjectTypeEnum.ObjectType parentObjectType, CancellationToken ct = default);
        /// <summary>
        /// HasPermission answers for a single RoleAction, while GetPermissions returns a collection
        /// of actions for the id. Neither takes a cancellation token.
        /// </summary>
        Task<bool> HasPermission(int id, RoleActionType.RoleAction roleAction);
        Task<IEnumerable<RoleActionType.RoleAction>> GetPermissions(int id);
        Task<CollectionDTO<ColumnDTO>> GetReportColumns(int parentId, bool isSubColumnsRequest, bool joinCustomFields, OffsetLimitFilterParameters<ColumnFiltersEnum.ColumnFilters> parameters = null, CancellationToken ct = default);
        /// <summary>
        /// The grid queries take only a SieveModel and no parent id, unlike GetTableColumns and
        /// GetReportColumns.
        /// </summary>
        Task<CollectionDTO<ColumnDTO>> GetTableGridColumns(SieveModel sieveModel, CancellationToken ct = default);
        Task<CollectionDTO<ColumnDTO>> GetReportGridColumns(SieveModel sieveModel, CancellationToken ct = default);
        Task<int> GetColumnsCount(SieveModel sieveModel, CancellationToken ct = default);
        Task<int> GetReportColumnsCount(int reportId, CancellationToken ct = default);
		Task<bool> HasAnyNestedColumns(int parentId, CancellationToken ct = default);
    }
}
