/*
 * Paging and filtering parameters for feedback collections, keyed by the feedback filter enum,
 * plus a comments limit.
 */
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Parameters;

namespace Brivitro.Repository.Services.Features.Feedback;

public class CollectionFeedbackParameters : OffsetLimitFilterParameters<FeedbackFiltersEnum.FeedbackFilters>
{
	public int CommentsLimit { get; set; }
}
