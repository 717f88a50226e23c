/*
 * Comment edit request: the create fields plus the ID of the comment to change.
 */
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;

public class FeedbackCommentUpdateDTO : FeedbackCommentCreateDTO
{
	[Required]
	public int CommentId { get; set; }
}
