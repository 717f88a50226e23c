/*
 * Declares retrieval of the comments under one feedback id. Its offset-limit filter parameters are
 * typed by the comment filter enum.
 */
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Enums;
using Brivitro.Repository.Services.Parameters;

namespace Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces;

public interface IFeedbackCommentsService
{
    /// <summary>
    /// Parameters and token both have defaults, so a caller can pass only the feedback id.
    /// </summary>
    Task<IEnumerable<FeedbackCommentsDTO>> GetComments(int feedbackID,
        OffsetLimitFilterParameters<FeedbackCommentsEnum.FeedbackCommentFilters> parameters = null, CancellationToken ct = default);
}
