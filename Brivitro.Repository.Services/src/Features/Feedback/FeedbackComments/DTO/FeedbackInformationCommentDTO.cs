/*
 * Comment request that adds a required feedback type to the comment, action and feedback ID.
 */
using System.ComponentModel.DataAnnotations;
using Brivitro.Repository.Services.Features.Feedback.Enums;

namespace Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;
public class FeedbackInformationCommentDTO: FeedbackCommentCreateDTO
{
    [Required]
    public FeedbackTypeEnum.FeedbackType FeedbackType { get; set; }
}
