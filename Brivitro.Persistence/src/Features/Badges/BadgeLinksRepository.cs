/*
 * Stores and reads links between badges and objects, where an object is identified by an integer
 * id plus a type string produced by SharedObjectTypeEnum.TypeToString. Adds and removes only stage
 * changes on the shared context for a later save, while DeleteBadges deletes rows in the database
 * at once. Reads come in tracked and no-tracking forms, and the multi-object lookup builds its own
 * OR-chained predicate through GetWhereExpression.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.Badges;

internal class BadgeLinksRepository : Repository<BadgeLinks>, IBadgeLinksRepository
{
    private CustomRepositoryContext _dbContext;

    public BadgeLinksRepository(CustomRepositoryContext customRepositoryContext) : base(customRepositoryContext)
    {
        _dbContext = customRepositoryContext;
    }

    /// <summary>
    /// Only queues the entity as Added in the change tracker; no row is written until the context
    /// is saved elsewhere.
    /// </summary>
    public async Task AddBadgeLink(BadgeLinks badgeLinks, 
        CancellationToken cancellationToken) =>
    await _dbContext.BadgeLinks.AddAsync(badgeLinks, cancellationToken);

    public void RemoveBadgeLink(BadgeLinks badgeLinks) =>
            _dbContext.BadgeLinks.Remove(badgeLinks);
    
    /// <summary>
    /// Loads the links together with their Badge through the base class DbSet, so the results are
    /// tracked and can be edited and saved.
    /// </summary>
    public async Task<List<BadgeLinks>> GetBadgeLinksWithDefinitionsForObject(int objectId, 
        SharedObjectTypeEnum.ObjectType objectType,
        CancellationToken cancellationToken)
    {
        return await table
            .Include(link => link.Badge)
            .Where(link => link.ObjectId == objectId && link.ObjectType == SharedObjectTypeEnum.TypeToString(objectType))
            .ToListAsync(cancellationToken);
    }

    public async Task<BadgeLinks?> GetLinkById(int badgeLinkId, CancellationToken cancellationToken) =>
        await _dbContext.BadgeLinks.FirstOrDefaultAsync(link => link.BadgeLinkId == badgeLinkId, cancellationToken);

    /// <summary>
    /// An empty set returns an empty list without touching the database. Only links whose badge has
    /// IsDisplayedOnLink set are returned, untracked.
    /// </summary>
    public async Task<List<BadgeLinks>> GetBadgesForObjects(HashSet<ObjectIdWithType> objects, CancellationToken cancellationToken)
    {
        if (objects.Count == 0)
        {
            return new();
        }

        return await _dbContext.BadgeLinks
            .Where(GetWhereExpression(objects))
            .Where(badge => badge.Badge.IsDisplayedOnLink)
            .AsNoTracking()
            .ToListAsync(cancellationToken);
    }

    public async Task<List<BadgeLinks>> GetBadgesForObject(int objectId, SharedObjectTypeEnum.ObjectType objectType,
        CancellationToken cancellationToken)
    {
        // The type string is computed before the query, so the translated filter compares against
        // a plain value.
        var objectTypeString = SharedObjectTypeEnum.TypeToString(objectType);
        return await _dbContext.BadgeLinks
            .Where(badge => badge.ObjectId == objectId && badge.ObjectType == objectTypeString)
            .AsNoTracking()
            .ToListAsync(cancellationToken);
    }
    
    /// <summary>
    /// ExecuteDeleteAsync issues a single DELETE straight away, bypassing the change tracker and
    /// any pending SaveChanges.
    /// </summary>
    public async Task DeleteBadges(IEnumerable<int> objectIds,
        SharedObjectTypeEnum.ObjectType objectType,
        CancellationToken cancellationToken)
    {
        var typeString = SharedObjectTypeEnum.TypeToString(objectType);
        await _dbContext.BadgeLinks
            .Where(link => link.ObjectType == typeString && objectIds.Contains(link.ObjectId))
            .ExecuteDeleteAsync(cancellationToken);
    }
    
    /// <summary>
    /// Builds a predicate that matches a link equal to any (ObjectId, ObjectType) pair in the set,
    /// so one query covers several objects.
    /// </summary>
    internal static Expression<Func<BadgeLinks, bool>> GetWhereExpression(HashSet<ObjectIdWithType> objects)
    {
        var parameter = Expression.Parameter(typeof(BadgeLinks), "badgeLinks");
        // The constant 1 == 2 is always false and seeds the OR chain. For pairs (5, a) and (7, b),
        // the result is false || (ObjectId == 5 && ObjectType == a) || (ObjectId == 7 &&
        // ObjectType == b). An empty set leaves a predicate that matches nothing.
        var body = Expression.Equal(Expression.Constant(1), Expression.Constant(2));
        foreach(var entity in objects)
        {
            body = Expression.OrElse(body, 
                Expression.AndAlso(
                    Expression.Equal(Expression.Property(parameter, "ObjectId"), Expression.Constant(entity.ObjectId)),
                    Expression.Equal(Expression.Property(parameter, "ObjectType"), Expression.Constant(entity.ObjectType))));
        }
        return Expression.Lambda<Func<BadgeLinks, bool>>(body, parameter);
    }

}
