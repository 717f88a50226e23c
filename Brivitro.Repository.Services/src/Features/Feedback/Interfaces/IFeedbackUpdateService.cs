/*
 * Declares feedback updates that each take an update DTO, for the comment, the resolved state and
 * the rating. A conversion takes its own DTO. Every member returns a community-object DTO.
 */
using Brivitro.Repository.Services.Features.Feedback.DTO;

namespace Brivitro.Repository.Services.Features.Feedback.Interfaces;

public interface IFeedbackUpdateService
{
    Task<CommunityObjectDTO> UpdateFeedbackComment(FeedbackUpdateDTO updateModel);
    Task<CommunityObjectDTO> UpdateFeedbackResolved(FeedbackUpdateDTO updateModel);
    Task<CommunityObjectDTO> UpdateRating(FeedbackUpdateDTO updateModel);
    Task<CommunityObjectDTO> ConvertFeedback(FeedbackConvertDTO convertModel);
}
