/*
 * Answers a dependency lookup for one table by loading each relation row whose primary-key table
 * matches the request and returning the foreign-key table of each. GetDependencyRelationships runs
 * one Entity Framework query through the injected context, narrowed by the current user's
 * permission rows, then hands the materialised list to MapRelationships, which works only in
 * memory. The context and user service, both supplied by the constructor, are the only shared
 * state.
 */
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Dependencies;
using Brivitro.Repository.Services.Features.Dependencies.Extensions;
using Brivitro.Repository.Services.Features.Permissions.Services;
using Brivitro.Repository.Services.Features.Dependencies.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Dependencies.Services
{
    /// <summary>
    /// Lists the foreign-key side of every relationship whose primary-key side is the requested
    /// table, so callers see which tables reference it.
    /// </summary>
    public class ReferencingDependencyRelationshipsService : IDependencyRelationshipsService
    {
        /// <summary>
        /// Queried once per call; the service keeps no results between calls.
        /// </summary>
        private readonly RepositoryDbContext repositoryContext;
        /// <summary>
        /// Its Id selects the permission rows that are passed to GetPermittedFkTableOnly.
        /// </summary>
        private readonly ICurrentUserService currentUserService;

        public ReferencingDependencyRelationshipsService(RepositoryDbContext context, ICurrentUserService currentUserService)
        {
            repositoryContext = context;
            this.currentUserService = currentUserService;
        }

        /// <summary>
        /// Relations with status D are skipped. Server names are lowered on both sides, so a
        /// request for SQL01 matches host sql01, while database, schema and name are compared with
        /// Equals. A null or empty info.Schema matches only tables whose schema is also null or
        /// empty; otherwise the schema must equal it. When nothing matches, an empty sequence is
        /// returned.
        /// </summary>
        public async Task<IEnumerable<EntityFrameworkModel.Models.DependencyQueryModel>> GetDependencyRelationships(DependencyInformation info)
        {
            // Both table ends and their databases are loaded eagerly because the mapping below
            // reads FkTable.Database without going back to the context.
            var dependencies = await repositoryContext.TablesRelations
                .Include(relation => relation.PkTable)
                .ThenInclude(pkTable => pkTable.Database)
                .Include(relation => relation.FkTable)
                .ThenInclude(fkTable => fkTable.Database)
                .GetPermittedFkTableOnly(repositoryContext.Permissions.FilterByUserId(currentUserService.Id))
                .Where(relation => !relation.Status.Equals("D") &&
                                    relation.PkTable.Database.DatabaseId == info.DatabaseId &&
                                    relation.PkTable.Database.Host.ToLower().Equals(info.Server.ToLower()) &&
                                    relation.PkTable.Database.Name.Equals(info.Database) &&
                                    relation.PkTable.ObjectType.Equals(info.ObjectType) &&
                                    (string.IsNullOrEmpty(info.Schema) ? string.IsNullOrEmpty(relation.PkTable.Schema) : relation.PkTable.Schema.Equals(info.Schema)) &&
                                    relation.PkTable.Name.Equals(info.Name))
                .ToListAsync();

            // The query has already completed here, so the mapping reads only the loaded entities.
            return MapRelationships(dependencies);
        }

        /// <summary>
        /// One output row per relationship, describing the referencing table; an empty input gives
        /// an empty list.
        /// </summary>
        private IEnumerable<EntityFrameworkModel.Models.DependencyQueryModel> MapRelationships(IEnumerable<EntityFrameworkModel.Models.TablesRelations> relationships)
        {
            var resultList = new List<EntityFrameworkModel.Models.DependencyQueryModel>();
            foreach (var relationship in relationships)
            {
                // Type and ObjectSubtype are fixed to RELATION. Status and Source come from the
                // relation, while ObjectStatus and ObjectSource come from the referencing table.
                // FkCardinality and PkCardinality are copied from FkType and PkType.
                resultList.Add(new EntityFrameworkModel.Models.DependencyQueryModel
                {
                    Database = relationship.FkTable.Database.Name,
                    Server = relationship.FkTable.Database.Host,
                    Schema = relationship.FkTable.Schema,
                    Name = relationship.FkTable.Name,
                    Type = "RELATION",
                    ObjectSubtype = "RELATION",
                    Status = relationship.Status,
                    Source = relationship.Source,
                    ObjectSource = relationship.FkTable.Source,
                    ObjectStatus = relationship.FkTable.Status,
                    ObjectType = relationship.FkTable.ObjectType,
                    ObjectId = relationship.FkTable.Id,
                    ObjectTitle = relationship.FkTable.Title,
                    DatabaseId = relationship.FkTable.DatabaseId,
                    DatabaseTitle = relationship.FkTable.Database.Title,
                    MultipleSchema = relationship.FkTable.Database.MultipleSchemas,
                    DatabaseType = relationship.FkTable.Database.Type,
                    FkCardinality = relationship.FkType,
                    PkCardinality = relationship.PkType,
                    ShowSchema = relationship.FkTable.Database.ShowSchema,
                    ShowSchemaOverride = relationship.FkTable.Database.ShowSchemaOverride
                });
            }
            return resultList;
        }
    }
}
