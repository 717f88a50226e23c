/*
 * Reads, adds and deletes rows that link objects, each given by an id and a type string, to
 * domains. Reads return a deferred query, adds only stage new entities in the context, and deletes
 * run straight against the database.
 */
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Persistence.Features.Domains.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.Domains;

public class DomainLinksRepository : IDomainLinksRepository
{
    private readonly CustomRepositoryContext customRepositoryContext;

    public DomainLinksRepository(CustomRepositoryContext customRepositoryContext)
    {
        this.customRepositoryContext = customRepositoryContext;
    }

    /// <summary>
    /// Deferred query of every object linked to any domain whose type string matches the given enum
    /// value; nothing runs until the caller enumerates it.
    /// </summary>
    public IQueryable<ObjectIdWithType> GetDomainLinksQuery(DomainType.DomainTypeEnum domainType)
    {
        return customRepositoryContext.DomainLinks
            .Where(link => link.Domain.Type == DomainType.TypeToString(domainType))
            .Select(link => new ObjectIdWithType
            {
                ObjectType = Convert.ToString(link.ObjectType),
                ObjectId = link.ObjectId
            });
    }

    public async Task AddDomainLinks(IEnumerable<ObjectIdWithType> objectList, IEnumerable<int> domainIds)
    {
        // Builds the cross product of domains and objects, e.g. domains [1, 2] and objects [A, B,
        // C] give six links; an empty list on either side gives none.
        var linksToInsert = domainIds
            .SelectMany(domainId => objectList.Select(obj => new DomainLinks
            {
                ObjectId = obj.ObjectId,
                ObjectType = obj.ObjectType,
                DomainId = domainId
            }))
            .ToList();
        // Only tracks the new rows in the context; they are inserted when the context is saved.
        await customRepositoryContext.DomainLinks.AddRangeAsync(linksToInsert);
    }

    public async Task DeleteLinks(int objectId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken)
    {
        string typeString = SharedObjectTypeEnum.TypeToString(objectType);
        await customRepositoryContext.DomainLinks
            .Where(link => link.ObjectId == objectId && link.ObjectType == typeString)
            .ExecuteDeleteAsync(cancellationToken);
    }
}
