/*
 * Declares the asynchronous contract for reading a domain: page and overview data, description,
 * feedback, linked assets, links and role-action checks, plus domain listings. It extends the
 * nameable-object and custom-field contracts, so an implementation must also supply those members.
 * Reads are keyed by a domain id, and some also take a domain type.
 */
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.Domains.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.Query;
using Brivitro.Repository.Services.Features.LinkedAssets.DTO;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Interfaces.Base;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Domains.Interfaces
{
    public interface IDomainService : INameableObjectService, IObjectCustomFields
    {
        /// <summary>
        /// The domain type travels with the id, so one id can yield different page or overview data
        /// per type.
        /// </summary>
        Task<DomainDTO> GetPageData(int id, DomainTypeEnum domainType, CancellationToken ct = default);
        Task<DomainDTO> GetOverviewData(int id, DomainTypeEnum domainType, CancellationToken ct = default);
        /// <summary>
        /// Takes the same includeNestedAreas flag as GetLinkedAssetTypes.
        /// </summary>
        Task<IEnumerable<LinkedAssetsDTO>> GetImportantAssets(int id, bool includeNestedAreas, CancellationToken ct = default);
        /// <summary>
        /// Returns items for one domain type, unlike GetAll, which takes no type and groups menu
        /// nodes by key.
        /// </summary>
        Task<IEnumerable<DomainItemDTO>> GetDomains(DomainTypeEnum domainType, CancellationToken ct = default);
        Task<DescriptionDTO> GetDescription(int id, CancellationToken ct = default);
        /// <summary>
        /// An omitted parameters argument is the type's default, which matches the null default in
        /// GetFeedbackCount.
        /// </summary>
        Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int objectId, CollectionFeedbackParameters parameters = default, CancellationToken ct = default);
        Task<FeedbackCountsDTO> GetFeedbackCount(int objectId, CollectionFeedbackParameters parameters = null, CancellationToken ct = default);
        Task<Persistence.Common.Models.CollectionDTO<LinkedAssetDTO>> GetLinkedAssets(GetAssetsQuery query, CancellationToken ct = default);
        /// <summary>
        /// Use the same query as GetLinkedAssets so the count and the pages agree.
        /// </summary>
        Task<int> GetLinkedAssetsCount(GetAssetsQuery query, CancellationToken ct = default);
        /// <summary>
        /// includeNestedAreas also pulls in assets linked to areas nested under the domain.
        /// </summary>
        Task<IEnumerable<ObjectLinkDTO>> GetLinkedAssetTypes(DomainTypeEnum domainType, int id, bool includeNestedAreas, CancellationToken ct = default);
        Task<List<ContainerLink>> GetLinks(DomainTypeEnum domainType, int id, CancellationToken ct = default);
        /// <summary>
        /// Checks one role action on one domain, while GetUserRoleActions returns the full array
        /// the user holds there; neither accepts a cancellation token.
        /// </summary>
        Task<bool> HasPermission(int id, RoleAction roleAction);
        Task<RoleAction[]> GetUserRoleActions(int id);
        /// <summary>
        /// Takes no id because it is a global check, not tied to an existing domain.
        /// </summary>
        Task<bool> CanAddNewDomain();
        /// <summary>
        /// Menu nodes grouped under string keys.
        /// </summary>
        Task<IDictionary<string, IEnumerable<MenuNodeDTO>>> GetAll(CancellationToken ct = default);
    }
}
