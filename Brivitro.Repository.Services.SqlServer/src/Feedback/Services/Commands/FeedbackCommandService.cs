/*
 * Removes a loaded feedback entity along with its links and comments in one SaveChangesAsync call.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Feedback.Interfaces.Commands;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Commands;

public class FeedbackCommandService(RepositoryDbContext repositoryContext)
    : BaseService(repositoryContext), IFeedbackCommandService
{
    public async Task Delete(EntityFrameworkModel.Models.Feedback feedback)
    {
        // Child rows are marked first so that a single save deletes links, comments and the
        // feedback together; the collections must already be loaded by the caller.
        RepositoryContext.FeedbackLinks.RemoveRange(feedback.FeedbackLinks);
        RepositoryContext.FeedbackComments.RemoveRange(feedback.FeedbackComments);
        RepositoryContext.Feedback.Remove(feedback);
        await RepositoryContext.SaveChangesAsync();
    }
}
