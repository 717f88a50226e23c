using Brivitro.Repository.Services.Interfaces.Base;

namespace Brivitro.Repository.Services.Features.Feedback.Interfaces;

/// <summary>
/// Create, update and delete of feedback behind one service.
/// </summary>
public interface IFeedbackWriteService : IFeedbackCreateService, IFeedbackUpdateService, IDeleteService
{
}
