/*
 * Computes rating figures from feedback links whose feedback has type RATING: the vote count, the
 * average rating and the current user's own rating. GetForObject folds the links of one object
 * into a single RatingDTO. GetForColumns and GetForTriggers each pass a query builder to
 * GetTableChildren, which groups links by object id and returns one entry per rated child of a
 * table. Every query reads the current user's id from the injected ICurrentUserService, so results
 * depend on the caller.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Brivitro.Shared.Enums;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Widgets;

public class RatingService : BaseService, IRatingService
{
    private readonly ICurrentUserService currentUserService;
    /// <summary>
    /// Grouping every row by this one constant value folds the whole filtered set into a single
    /// group, so count and average come from one query.
    /// </summary>
    private readonly string groupByKey = "key";

    public RatingService(RepositoryDbContext repositoryContext,
        ICurrentUserService currentUserService)
        : base(repositoryContext)
    {
        this.currentUserService = currentUserService;
    }

    public async Task<RatingDTO> GetForObject(string objectClass, int objectID, CancellationToken ct)
    {
        var ratingQuery = GetBaseRatingQuery(objectClass, objectID);

        // UserRating is a subquery over the same base filter, narrowed to the current user's
        // feedback. When no links match there is no group, and FirstOrDefaultAsync yields null.
        var group = await ratingQuery.GroupBy(x => groupByKey)
            .Select(rows => new
        {
            Votes = rows.Count(),
            Average = rows.Average(x => (int?)x.Feedback.Rating)
        })
            .Select(x => new RatingDTO
            {
                Votes = x.Votes,
                Average = x.Average,
                UserRating = ratingQuery.Where(fl => fl.Feedback.UserId == currentUserService.Id)
                    .Select(fl => fl.Feedback.Rating)
                    .FirstOrDefault()
            }).FirstOrDefaultAsync(ct);

        // An object with no ratings gets a default RatingDTO instead of null.
        return group ?? new RatingDTO();
    }

    public Task<Dictionary<int, RatingDTO>> GetForColumns(int tableId, CancellationToken ct)
    {
        return GetTableChildren(tableId, GetBaseColumnRatingQuery, ct);
    }

    public Task<Dictionary<int, RatingDTO>> GetForTriggers(int tableId, CancellationToken ct)
    {
        return GetTableChildren(tableId, GetBaseTriggerRatingQuery, ct);
    }

    /// <summary>
    /// Links are matched on both object id and object type string, so the same id stored under
    /// another type is not counted.
    /// </summary>
    private IQueryable<EntityFrameworkModel.Models.FeedbackLinks> GetBaseRatingQuery(string objectClass, int objectID)
    {
        return RepositoryContext.FeedbackLinks.Where(fl => fl.ObjectId == objectID && fl.ObjectType == objectClass &&
            fl.Feedback.Type.Equals("RATING"));
    }

    private IQueryable<EntityFrameworkModel.Models.FeedbackLinks> GetBaseColumnRatingQuery(int tableId, bool onlyForCurrentUser)
    {
        var query = RepositoryContext.FeedbackLinks.Where(fl => fl.ObjectType == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column) && fl.Feedback.Type.Equals("RATING"));

        if (onlyForCurrentUser)
        {
            query = query.Where(fl => fl.Feedback.UserId == currentUserService.Id);
        }

        // The join keeps only links whose ObjectId is a column id of the given table. It projects
        // back to the link, so the query still returns links.
        return query.Join(RepositoryContext.Columns.Where(c => c.TableId == tableId),
            fl => fl.ObjectId,
            c => c.ColumnId, (fl, c) => fl);
    }

    private IQueryable<EntityFrameworkModel.Models.FeedbackLinks> GetBaseTriggerRatingQuery(int tableId, bool onlyForCurrentUser)
    {
        var query = RepositoryContext.FeedbackLinks.Where(fl => fl.ObjectType == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Trigger) && fl.Feedback.Type.Equals("RATING"));

        if (onlyForCurrentUser)
        {
            query = query.Where(fl => fl.Feedback.UserId == currentUserService.Id);
        }

        // Same shape as the column query, but object ids are matched against the trigger ids of
        // the table.
        return query.Join(RepositoryContext.Triggers.Where(c => c.TableId == tableId),
            fl => fl.ObjectId,
            c => c.TriggerId, (fl, c) => fl);
    }

    /// <summary>
    /// The builder is called with false to get all votes and with true to get only the current
    /// user's votes.
    /// </summary>
    private Task<Dictionary<int, RatingDTO>> GetTableChildren(int tableId, Func<int, bool, IQueryable<EntityFrameworkModel.Models.FeedbackLinks>> childrenQueryPredicate, CancellationToken ct)
    {
        // Groups by ObjectId, so each rated child gets one dictionary entry and children with no
        // rating links are absent. The key named ColumnId holds a trigger id when the trigger
        // builder is passed. Example: column 5 with ratings 4 and 2, where the current user gave
        // 2, yields 5 → Votes 2, Average 3, UserRating 2. The int? cast makes UserRating null for
        // a child the user has not rated.
        return childrenQueryPredicate(tableId, false).GroupBy(fl => fl.ObjectId)
            .Select(rows => new
            {
                ColumnId = rows.Key,
                Votes = rows.Count(),
                Average = rows.Average(x => (int?)x.Feedback.Rating),
                UserRating = childrenQueryPredicate(tableId, true).Where(fl => fl.ObjectId == rows.Key && fl.Feedback.UserId == currentUserService.Id).Select(fl => (int?)fl.Feedback.Rating)
                    .FirstOrDefault()
            })
            .Select(x => new
            {
                x.ColumnId,
                Rating = new RatingDTO
                {
                    Votes = x.Votes,
                    Average = x.Average,
                    UserRating = x.UserRating
                }
            })
            .ToDictionaryAsync(x => x.ColumnId, x => x.Rating, ct);
    }
}
