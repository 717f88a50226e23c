/*
 * Declares the read operations for a lookup object. It covers paged listing and counting of
 * definitions driven by a Sieve model, and per-lookup details, page data, linked data, feedback,
 * description and containers. It also declares permission checks against a role action. It extends
 * the custom-field and nameable-object contracts, so implementations carry those members too. All
 * calls except the two permission methods take a cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Sieve.Models;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Features.Lookups.DTO;
using Brivitro.Repository.Services.Interfaces.Base;

namespace Brivitro.Repository.Services.Features.Lookups.Interfaces;

public interface ILookupService : IObjectCustomFields, INameableObjectService
{
    Task<CollectionDTO<LookupDTO>> GetAllDefinitions(SieveModel sieveModel, CancellationToken ct = default);

    /// <summary>
    /// Returns an untyped object rather than a number, and its cancellation token has no default,
    /// so every caller must pass one.
    /// </summary>
    Task<object> GetAllDefinitionsCount(SieveModel sieveModel, CancellationToken ct);

    Task<LookupDTO> GetDetails(int lookupId, CancellationToken ct = default);

    Task<LookupDTO> GetPageData(int lookupId, CancellationToken ct = default);

    Task<LookupLinkedDataDTO> GetLinkedData(int lookupId, CancellationToken ct = default);

    /// <summary>
    /// The filter parameters default to null, so feedback can be requested without any filter;
    /// GetFeedbackCount takes the same parameter type and default.
    /// </summary>
    Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int lookupId, CollectionFeedbackParameters parameters = null, CancellationToken ct = default);

    Task<FeedbackCountsDTO> GetFeedbackCount(int lookupId, CollectionFeedbackParameters parameters = null, CancellationToken ct = default);

    /// <summary>
    /// Checks one role action for one lookup, while GetPermissions returns the set of role actions
    /// for an id; neither takes a cancellation token.
    /// </summary>
    Task<bool> HasPermission(int lookupId, RoleAction roleAction);

    Task<IEnumerable<RoleAction>> GetPermissions(int id);

    Task<DescriptionDTO> GetDescription(int objectId, CancellationToken ct = default);

    Task<LinkedContainersDTO> GetContainers(int id, CancellationToken ct = default);
}
