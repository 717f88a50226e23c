/*
 * Request carrying a feedback ID and a feedback type, both marked required.
 */
using Brivitro.Repository.Services.Features.Feedback.Enums;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.Feedback.DTO
{
	public class FeedbackConvertDTO
	{
		[Required]
		public int FeedbackId { get; set; }
		[Required]
		public FeedbackTypeEnum.FeedbackType Type { get; set; }
	}
}
