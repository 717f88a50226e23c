/*
 * Update request for feedback that can also set the resolved state.
 */
namespace Brivitro.Repository.Services.Features.Feedback.DTO
{
	public class FeedbackUpdateDTO : BaseFeedbackWriteDTO
	{
		public bool? Resolved { get; set; }
	}
}
