/*
 * Loads a single feedback entity with its comments and links eagerly included, which is what
 * deletion needs.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Queries;

public class FeedbackQueryService(
    RepositoryDbContext repositoryContext)
    : BaseService(repositoryContext), IFeedbackQueryService
{
    /// <summary>
    /// Returns null when no feedback has the given id, and FeedbackDeleteService treats that as
    /// nothing to delete.
    /// </summary>
    public async Task<EntityFrameworkModel.Models.Feedback> GetByIdWithLinksAndCommentsAsync(int id)
    {
        return await RepositoryContext
            .Feedback
            .Include(x => x.FeedbackComments)
            .Include(x => x.FeedbackLinks)
            .FirstOrDefaultAsync(x => x.FeedbackId == id);
    }
}
