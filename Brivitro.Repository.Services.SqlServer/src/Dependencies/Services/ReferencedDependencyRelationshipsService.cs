/*
 * Loads the table relationships in which the requested object is the foreign-key table and reports
 * the primary-key table of each as a RELATION dependency row. GetDependencyRelationships builds
 * one Entity Framework query, filtered through FilterPkTableByDocumentationView with the current
 * user. MapRelationships then turns the loaded entities into DependencyQueryModel rows, which
 * DependenciesService appends to its uses results.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Dependencies;
using Brivitro.Repository.Services.Features.Dependencies.Interfaces;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.Settings;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Persistence.Features.Permissions.Extensions;

namespace Brivitro.Repository.Services.SqlServer.Features.Dependencies.Services
{
    public class ReferencedDependencyRelationshipsService : IDependencyRelationshipsService
    {
        private readonly RepositoryDbContext repositoryContext;
        private readonly ICurrentUserService currentUserService;

        public ReferencedDependencyRelationshipsService(RepositoryDbContext context, ICurrentUserService currentUserService)
        {
            this.repositoryContext = context;
            this.currentUserService = currentUserService;
        }
        public async Task<IEnumerable<DependencyQueryModel>> GetDependencyRelationships(DependencyInformation info)
        {
            // Both tables and their databases are included because MapRelationships reads
            // primary-key table and database fields after this single query. Rows with status D
            // are excluded. The host is compared in lower case, while database name, object type
            // and name use plain equality. An empty requested schema matches a foreign-key table
            // whose schema is null or empty; otherwise the schemas must be equal.
            var relations = await repositoryContext.TablesRelations.Include(fkTable => fkTable.FkTable).ThenInclude(fkDatabase => fkDatabase.Database)
                .Include(pkTable => pkTable.PkTable).ThenInclude(pkDatabase => pkDatabase.Database)
                .FilterPkTableByDocumentationView(repositoryContext, currentUserService)
                .Where(relation => !relation.Status.Equals("D") && relation.FkTable.Database.DatabaseId == info.DatabaseId
                && relation.FkTable.Database.Host.ToLower().Equals(info.Server.ToLower())
                && relation.FkTable.Database.Name.Equals(info.Database) && relation.FkTable.ObjectType.Equals(info.ObjectType) 
                && (string.IsNullOrEmpty(info.Schema) ? string.IsNullOrEmpty(relation.FkTable.Schema) : relation.FkTable.Schema.Equals(info.Schema))
                && relation.FkTable.Name.Equals(info.Name)).ToListAsync();

            return MapRelationships(relations);
        }

        /// <summary>
        /// Produces one row per relationship, in input order, describing the primary-key side. Type
        /// and ObjectSubtype are both RELATION, so DependenciesService keeps them instead of
        /// applying UNRESOLVED.
        /// </summary>
        private IEnumerable<DependencyQueryModel> MapRelationships(IEnumerable<TablesRelations> relationships)
        {
            List<DependencyQueryModel> result = new List<DependencyQueryModel>();

            foreach(TablesRelations relationship in relationships)
            {
                // Status and Source come from the relationship itself, while ObjectStatus and
                // ObjectSource come from the primary-key table. The cardinalities copy FkType and
                // PkType as they are.
                result.Add(new DependencyQueryModel
                {
                    Database = relationship.PkTable.Database.Name,
                    Server = relationship.PkTable.Database.Host,
                    Schema = relationship.PkTable.Schema,
                    Name = relationship.PkTable.Name,
                    Type = "RELATION",
                    ObjectSubtype = "RELATION",
                    Status = relationship.Status,
                    Source = relationship.Source,
                    ObjectSource = relationship.PkTable.Source,
                    ObjectStatus = relationship.PkTable.Status,
                    ObjectType = relationship.PkTable.ObjectType,
                    ObjectId = relationship.PkTable.Id,
                    ObjectTitle = relationship.PkTable.Title,
                    DatabaseId = relationship.PkTable.DatabaseId,
                    DatabaseTitle = relationship.PkTable.Database.Title,
                    MultipleSchema = relationship.PkTable.Database.MultipleSchemas,
                    DatabaseType = relationship.PkTable.Database.Type,
                    FkCardinality = relationship.FkType,
                    PkCardinality = relationship.PkType,
                    ShowSchema = relationship.PkTable.Database.ShowSchema,
                    ShowSchemaOverride = relationship.PkTable.Database.ShowSchemaOverride
                });
            }

            return result;
        }
    }
}
