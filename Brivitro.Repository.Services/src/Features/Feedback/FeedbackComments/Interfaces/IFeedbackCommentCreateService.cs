/*
 * Declares comment creation that takes a create DTO and returns a comment DTO.
 */
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;

namespace Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces;

public interface IFeedbackCommentCreateService
{
    Task<FeedbackCommentsDTO> CreateComment(FeedbackCommentCreateDTO input);
}
