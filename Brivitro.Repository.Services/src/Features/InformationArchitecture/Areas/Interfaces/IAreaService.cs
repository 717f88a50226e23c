/*
 * Read-side contract for one area identified by an int id. It covers page and overview data,
 * description, important and linked assets, feedback, links, diagram and ER data, relationships
 * and role actions. Through INameableObjectService and IObjectCustomFields an area service also
 * carries those inherited members. Several reads take a DomainTypeEnum next to the id. Asset reads
 * take includeNestedAreas to say whether nested areas are included.
 */
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Areas.Models.DTO;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
using Brivitro.Repository.Services.Features.ERD.DTO;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.Query;
using Brivitro.Repository.Services.Features.LinkedAssets.DTO;
using Brivitro.Repository.Services.Features.Relationships;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Features.Relationships.Enums;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Areas.Interfaces
{
    public interface IAreaService : INameableObjectService, IObjectCustomFields
    {
        Task<AreaDTO> GetPageData(int areaId, DomainTypeEnum domainType, CancellationToken ct = default);
        Task<AreaDTO> GetOverviewData(int areaId, DomainTypeEnum domainType, CancellationToken ct = default);
        /// <summary>
        /// When includeNestedAreas is true, the request covers nested areas as well as the area
        /// given by id.
        /// </summary>
        Task<IEnumerable<LinkedAssetsDTO>> GetImportantAssets(int id, bool includeNestedAreas, CancellationToken ct = default);
        Task<DescriptionDTO> GetDescription(int areaId, CancellationToken ct = default);
        /// <summary>
        /// Feedback rows and feedback counts each take an optional CollectionFeedbackParameters.
        /// Passing the same parameters to both keeps the list and its counts aligned.
        /// </summary>
        Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int areaId, CollectionFeedbackParameters parameters = default, CancellationToken ct = default);
        Task<FeedbackCountsDTO> GetFeedbackCount(int objectId, CollectionFeedbackParameters parameters = null, CancellationToken ct = default);
        /// <summary>
        /// Shares GetAssetsQuery with GetLinkedAssetsCount. Pass one query object to both so the
        /// listed rows and the reported total describe the same set.
        /// </summary>
        Task<Persistence.Common.Models.CollectionDTO<LinkedAssetDTO>> GetLinkedAssets(GetAssetsQuery query, CancellationToken ct = default);
        Task<IEnumerable<ObjectLinkDTO>> GetLinkedAssetTypes(DomainTypeEnum domainType, int areaId, bool includeNestedAreas, CancellationToken ct = default);
        Task<List<ContainerLink>> GetLinks(DomainTypeEnum domainType, int id, CancellationToken ct = default);
        /// <summary>
        /// Keyed by an object type as well as the id, so the same method serves diagram data for
        /// more than one kind of object.
        /// </summary>
        Task<Persistence.Common.Models.CollectionDTO<TablesEntityDTO>> GetDiagramData(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
        /// <summary>
        /// Only the relationship type and area id are required. Joins, offset-limit parameters and
        /// the token may be left null or default.
        /// </summary>
        Task<Persistence.Common.Models.CollectionDTO<RelationshipDTO>> GetRelationships(RelationshipTypeEnum type, int areaId, RelationshipsJoinsEnum.RelationshipsJoins[] join = null, OffsetLimitFilterParameters<RelationshipFiltersEnum.RelationshipFilters> parameters = null, CancellationToken ct = default);
        Task<AreaErdDTO> GetErd(int id, CancellationToken ct = default);
        /// <summary>
        /// Neither permission member takes a cancellation token, unlike every other member of this
        /// interface.
        /// </summary>
        Task<bool> HasPermission(int id, Persistence.Common.Enums.RoleActionType.RoleAction roleAction);
        Task<Persistence.Common.Enums.RoleActionType.RoleAction[]> GetUserRoleActions(int id);
        /// <summary>
        /// Unlike GetLinkedAssets, the token here has no default and must be passed.
        /// </summary>
        Task<int> GetLinkedAssetsCount(GetAssetsQuery query, CancellationToken ct);
    }
}
