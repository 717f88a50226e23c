/*
 * Declares one comment update that takes an update DTO and returns a comment DTO.
 */
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;

namespace Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces;

public interface IFeedbackCommentUpdateService
{
    Task<FeedbackCommentsDTO> UpdateFeedbackComment(FeedbackCommentUpdateDTO updateModel);
}
