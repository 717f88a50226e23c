/*
 * Declares one awaitable delete that takes a feedback-comment entity object rather than its id.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces.Commands;

public interface IFeedbackCommentCommandService
{
    Task Delete(EntityFrameworkModel.Models.FeedbackComments comment);
}
