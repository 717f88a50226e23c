/*
 * Declares one awaitable lookup of a feedback-comment entity by integer id, with no cancellation
 * token.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces.Queries;

public interface IFeedbackCommentQueryService
{
    Task<EntityFrameworkModel.Models.FeedbackComments> GetByIdAsync(int id);
}
