/*
 * Loads a comment by id with its parent Feedback included and returns null when no row matches.
 * FeedbackCommentDeleteService relies on that null to skip the delete.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Services;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.FeedbackComments.Services.Queries;

public class FeedbackCommentQueryService : BaseService, IFeedbackCommentQueryService
{
    public FeedbackCommentQueryService(RepositoryDbContext repositoryContext)
        : base(repositoryContext) { }

    public async Task<EntityFrameworkModel.Models.FeedbackComments> GetByIdAsync(int id)
    {
        return await RepositoryContext.FeedbackComments.Include(x => x.Feedback).FirstOrDefaultAsync(x => x.CommentId == id);
    }
}
