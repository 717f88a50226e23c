/*
 * Declares a query that takes any sequence of feedback ids plus collection parameters and returns
 * feedback-with-link rows as a list.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;

namespace Brivitro.Repository.Services.Features.Feedback.Interfaces.Queries;

public interface IFeedbackLinksQueryService
{
    Task<List<FeedbackWithLinkResult>> GetFeedbackWithLinks(IEnumerable<int> feedbackIds, CollectionFeedbackParameters parameters, CancellationToken ct);
}
