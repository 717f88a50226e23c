/*
 * Reads, adds and deletes the links between areas and typed objects through the shared repository
 * context. GetAreaLinksQuery returns a query that does not run until it is enumerated.
 * AddAreaLinks only stages new rows in the context, so they reach the database when the context is
 * saved elsewhere. DeleteLinks runs a bulk delete in the database at once, outside the change
 * tracker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Persistence.Features.Areas.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.Areas
{
    public class AreaLinksRepository : IAreaLinksRepository
    {
        private readonly CustomRepositoryContext customRepositoryContext;

        public AreaLinksRepository(CustomRepositoryContext customRepositoryContext)
        {
            this.customRepositoryContext = customRepositoryContext;
        }

        public IQueryable<ObjectIdWithType> GetAreaLinksQuery(DomainType.DomainTypeEnum domainType)
        {
            return customRepositoryContext.AreaLinks
                    .Where(link => link.Area.Domain.Type == DomainType.TypeToString(domainType))
                    .Select(link => new ObjectIdWithType()
                    {
                        ObjectType = Convert.ToString(link.ObjectType),
                        ObjectId = link.ObjectId,
                    });
        }

        public async Task AddAreaLinks(IEnumerable<ObjectIdWithType> objectList, IEnumerable<int> areaIds)
        {
            // Builds every area and object pair: 2 area ids and 3 objects give 6 rows, and an
            // empty input on either side gives none.
            var listOfAreaLinksEntity = areaIds.SelectMany(areaId => objectList
                .Select(obj => new AreaLinks
                {
                    ObjectId = obj.ObjectId,
                    ObjectType = obj.ObjectType,
                    AreaId = areaId
                })).ToList();

            await customRepositoryContext.AreaLinks.AddRangeAsync(listOfAreaLinksEntity);
        }

        public async Task DeleteLinks(int objectId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken)
        {
            // The enum is turned into its stored string once, outside the expression, so the query
            // compares against the string column.
            string typeString = SharedObjectTypeEnum.TypeToString(objectType);
            await customRepositoryContext.AreaLinks
                .Where(link => link.ObjectId == objectId && link.ObjectType == typeString)
                .ExecuteDeleteAsync(cancellationToken);
        }
    }
}
