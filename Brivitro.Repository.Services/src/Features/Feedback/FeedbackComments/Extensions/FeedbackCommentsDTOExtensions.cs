/*
 * Maps stored feedback comment entities to FeedbackCommentsDTO, using a new
 * FeedbackCommentDTOBuilder for each item. The sequence overload is lazy, so nothing is built
 * until the result is enumerated, and the source must still be readable at that point.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Feedback.Builders;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;

namespace Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Extensions;

public static class FeedbackCommentsDTOExtensions
{
	public static IEnumerable<FeedbackCommentsDTO> SelectDTO(this IEnumerable<Repository.EntityFrameworkModel.Models.FeedbackComments> source)
	{
		return source.Select(x => new FeedbackCommentDTOBuilder().Build(x));
	}

	public static FeedbackCommentsDTO SelectDTO(this Repository.EntityFrameworkModel.Models.FeedbackComments source)
	{
		return new FeedbackCommentDTOBuilder().Build(source);
	}
}
