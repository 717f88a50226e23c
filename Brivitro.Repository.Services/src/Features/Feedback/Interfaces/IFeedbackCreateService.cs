/*
 * Declares two ways to create feedback, plain or with a linked object, each returning a
 * community-object DTO.
 */
using Brivitro.Repository.Services.Features.Feedback.DTO;

namespace Brivitro.Repository.Services.Features.Feedback.Interfaces;

public interface IFeedbackCreateService
{
    Task<CommunityObjectDTO> CreateFeedback(FeedbackCreateDTO input);
    Task<CommunityObjectDTO> CreateFeedbackWithLink(FeedbackWithLinkedObjectCreateDTO input);
}
