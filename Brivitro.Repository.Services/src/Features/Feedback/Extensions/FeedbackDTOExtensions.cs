/*
 * Maps a stored Feedback entity to a CommunityObjectDTO using the builder's feedback defaults and
 * feedback step, without passing comments, a link or a workflow status.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Feedback.Builders;
using Brivitro.Repository.Services.Features.Feedback.DTO;

namespace Brivitro.Repository.Services.Features.Feedback.Extensions;

public static class FeedbackDTOExtensions
{
	public static CommunityObjectDTO SelectDTO(this Repository.EntityFrameworkModel.Models.Feedback source)
	{
		var defaultBuilder = new CommunityObjectDTOBuilder().DefaultFromFeedback(source);
		return defaultBuilder
			.AppendFeedback(source)
			.GetDTO();
	}
}
