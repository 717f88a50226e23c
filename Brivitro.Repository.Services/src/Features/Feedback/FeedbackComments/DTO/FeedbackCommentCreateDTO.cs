/*
 * Request to add a comment to a feedback item; Action defaults to Comment, and Open or Close mark
 * a status change.
 */
using System.ComponentModel.DataAnnotations;
using Brivitro.Repository.Services.Features.Feedback.Enums;

namespace Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;

public class FeedbackCommentCreateDTO
{
	[Required]
	public int FeedbackID { get; set; }
	public string Comment { get; set; }
	public ActionTypeEnum.ActionType Action { get; set; } = ActionTypeEnum.ActionType.Comment;
}
