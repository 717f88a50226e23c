/*
 * Declares reads over a feedback collection that share one parameter type: community-object DTOs
 * ordered by a chosen column, and counts.
 */
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Enums;

namespace Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces;

public interface ICollectionFeedbackService
{
    /// <summary>
    /// Parameters default to null here, while GetCounts requires both parameters and token.
    /// </summary>
    Task<IEnumerable<CommunityObjectDTO>> GetObjects(FeedbackOrderByColumnEnum orderBy, CollectionFeedbackParameters parameters = null, CancellationToken ct = default);
    Task<FeedbackCountsDTO> GetCounts(CollectionFeedbackParameters parameters, CancellationToken ct);
}
