using Brivitro.Repository.Services.Interfaces.Base;

namespace Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces;

/// <summary>
/// Create, update and delete of feedback comments behind one service.
/// </summary>
public interface IFeedbackCommentsWriteService : IFeedbackCommentCreateService, IFeedbackCommentUpdateService, IDeleteService
{
}
