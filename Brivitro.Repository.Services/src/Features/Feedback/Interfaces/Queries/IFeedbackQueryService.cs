/*
 * Declares one lookup of a feedback entity by integer id, with no cancellation token.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Feedback.Interfaces.Queries;

public interface IFeedbackQueryService
{
    Task<EntityFrameworkModel.Models.Feedback> GetByIdWithLinksAndCommentsAsync(int id);
}
