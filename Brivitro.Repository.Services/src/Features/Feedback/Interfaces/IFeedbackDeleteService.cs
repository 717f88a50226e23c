using Brivitro.Repository.Services.Interfaces.Base;

namespace Brivitro.Repository.Services.Features.Feedback.Interfaces;

/// <summary>
/// Deletes one feedback with its comments and links.
/// </summary>
public interface IFeedbackDeleteService : IDeleteService
{
}
