/*
 * Declares feedback reads scoped to one object identified by an integer id and a class string.
 * They return a list of community-object DTOs and the matching counts.
 */
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Enums;
using Brivitro.Repository.Services.Features.Feedback.Enums;

namespace Brivitro.Repository.Services.Features.Feedback.Interfaces;

public interface IObjectCollectionFeedbackService
{
    Task<IEnumerable<CommunityObjectDTO>> GetObjects(int objectID, string objectClass, CollectionFeedbackParameters parameters = null, CancellationToken ct = default);
    /// <summary>
    /// Unlike the collection-wide GetCounts, parameters and token are optional here.
    /// </summary>
    Task<FeedbackCountsDTO> GetCounts(int objectID, string objectClass, CollectionFeedbackParameters parameters = null, CancellationToken ct = default);
}
