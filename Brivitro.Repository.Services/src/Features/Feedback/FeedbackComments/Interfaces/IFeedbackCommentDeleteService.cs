using Brivitro.Repository.Services.Interfaces.Base;

namespace Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces;

/// <summary>
/// Deletes one feedback comment.
/// </summary>
public interface IFeedbackCommentDeleteService : IDeleteService
{
}
