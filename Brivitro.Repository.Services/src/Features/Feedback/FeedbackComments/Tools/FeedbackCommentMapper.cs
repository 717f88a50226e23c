/*
 * Builds a new comment entity from a create request and the acting user's ID, copying only the
 * text and feedback ID; the Action field is not carried over.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;

namespace Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Tools;

public static class FeedbackCommentMapper
{
	public static Repository.EntityFrameworkModel.Models.FeedbackComments Map(FeedbackCommentCreateDTO input, int userId)
	{
		return new Repository.EntityFrameworkModel.Models.FeedbackComments
		{
			Comment = input.Comment,
			FeedbackId = input.FeedbackID,
			UserId = userId
		};
	}
}
