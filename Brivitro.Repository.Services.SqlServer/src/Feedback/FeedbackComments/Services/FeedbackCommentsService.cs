/*
 * Lists one page of comments for a feedback item. The database picks the page in newest-first
 * order, and the page is then returned oldest first.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Enums;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Extensions;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.SqlServer.Extensions;
using Brivitro.Repository.Services.SqlServer.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.FeedbackComments.Services;

public class FeedbackCommentsService : BaseService, IFeedbackCommentsService
{
    public FeedbackCommentsService(RepositoryDbContext repositoryContext)
        : base(repositoryContext) { }

    public async Task<IEnumerable<FeedbackCommentsDTO>> GetComments(
        int feedbackID,
        OffsetLimitFilterParameters<FeedbackCommentsEnum.FeedbackCommentFilters>? parameters = null,
        CancellationToken ct = default
    )
    {
        // Only rows whose Action is exactly "COMMENT" qualify, so entries saved with any other
        // action string never appear. Paging is applied after the descending sort, so with 30
        // comments and a page of 10, the first page holds the 10 newest.
        var commentsList = (
            await RepositoryContext
                .FeedbackComments.Include(x => x.Feedback)
                .Include(x => x.User)
                .Where(x => x.FeedbackId == feedbackID && "COMMENT".Equals(x.Action))
                .QueryFilters(parameters?.Filter)
                .OrderByDescending(x => x.CreationDate)
                .LimitAndOffset(parameters)
                .ToListAsync(ct)
        ).SelectDTO();

        // Reorders the page in memory by Created, so the 10 newest come back from oldest to
        // newest.
        return commentsList.OrderBy(x => x.Created);
    }
}
