/*
 * Removes a comment entity from the context and saves at once, so each Delete call is its own
 * database write.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces.Commands;
using Brivitro.Repository.Services.SqlServer.Services;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.FeedbackComments.Services.Commands;

public class FeedbackCommentCommandService : BaseService, IFeedbackCommentCommandService
{
    public FeedbackCommentCommandService(RepositoryDbContext repositoryContext)
        : base(repositoryContext) { }

    public async Task Delete(EntityFrameworkModel.Models.FeedbackComments comment)
    {
        // Remove only marks the entity for deletion, and SaveChangesAsync sends the delete to the
        // database.
        RepositoryContext.FeedbackComments.Remove(comment);
        await RepositoryContext.SaveChangesAsync();
    }
}
