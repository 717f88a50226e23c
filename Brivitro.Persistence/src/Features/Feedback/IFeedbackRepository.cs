/*
 * Deletes the feedback for a set of object ids of one FeedbackObjectType, and the caller must pass
 * a cancellation token.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Features.Feedback;

public interface IFeedbackRepository
{
    Task DeleteFeedback(IEnumerable<int> objectIds, FeedbackObjectType feedbackObjectType, CancellationToken cancellationToken);
}
