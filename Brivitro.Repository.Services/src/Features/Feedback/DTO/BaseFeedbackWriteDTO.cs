/*
 * Shared input for creating and updating feedback: the type and feedback ID are marked required,
 * while the comment text and rating are optional.
 */
using Brivitro.Repository.Services.Features.Feedback.Enums;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.Feedback.DTO;

public class BaseFeedbackWriteDTO
{
	[Required]
	public FeedbackTypeEnum.FeedbackType Type { get; set; }
	[Required]
	public int FeedbackID { get; set; }
	public string Comment { get; set; }
	public byte? Rating { get; set; }
}
