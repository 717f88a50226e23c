/*
 * Answers two dependency questions for one database object, what it uses and what uses it, by
 * running embedded SQL resources through Entity Framework raw queries that carry the current user
 * id. Each public method loads a main query and a has-children query and fills the supported type
 * lists into both. It runs the main query and passes the rows through DependencyGroupingService.
 * If the Relationships join is requested, relationship rows from a service for that direction are
 * appended. Every row then gets its own has-children query and UNRESOLVED defaults, and the root
 * database's show-schema setting goes with the rows to DependencyObjectDTOCollectionMapper.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.Dependencies;
using Brivitro.Repository.Services.Features.Dependencies.Interfaces;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.Tools;
using Brivitro.Repository.Services.Features.Dependencies.Tools;
using Brivitro.UserContext.Features.User;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Dependencies.DTO;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Shared.Tools;

using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Repository.Services.SqlServer.Features.Dependencies.Services
{
    using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;
    public class DependenciesService : IDependenciesService
    {
        private readonly RepositoryDbContext context;
        private readonly ICurrentUserService currentUserService;

        /// <summary>
        /// Placeholder tokens inside the SQL resources. ReplaceParameters swaps them for quoted,
        /// comma-separated type lists by plain text substitution, since a list of values cannot be
        /// bound as a single SqlParameter.
        /// </summary>
        private const string PROCEDURE_TYPES_PARAMETER = "{@PROCEDURE_TYPES_PARAMETER}";
        private const string TABLE_TYPES_PARAMETER = "{@TABLE_TYPES_PARAMETER}";

        public DependenciesService(
            RepositoryDbContext context,
            ICurrentUserService currentUserService)
        {
            this.context = context;
            this.currentUserService = currentUserService;
        }

        /// <summary>
        /// Finds the objects that the given object references. The SQL parameters describe the
        /// referencing side, and relationship rows come from
        /// ReferencedDependencyRelationshipsService. A missing server, type, database or schema is
        /// sent as an empty string, while the name is passed as given.
        /// </summary>
        public async Task<IEnumerable<DependencyObjectDTO>> GetUsesDependencies(int rootDatabaseId, DependencyInformation info, DependencyJoinsEnum.DependencyJoins[] join = null)
        {
            // Both resources are read from the executing assembly on every call, and their type
            // placeholders must be replaced before they reach FromSqlRaw.
            string sql = SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), "Resources.UsesDependencies.sql");
            sql = ReplaceParameters(sql);
            string usesHasChildrenQuery = SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), "Resources.UsesHasChildrenDependencies.sql");
            usesHasChildrenQuery = ReplaceParameters(usesHasChildrenQuery);

            var dependencies = await context.DependencyQueryModel.FromSqlRaw(sql,
                new SqlParameter("@referencing_server", info.Server ?? string.Empty),
                new SqlParameter("@referencing_type", info.ObjectType ?? string.Empty),
                new SqlParameter("@referencing_database", info.Database ?? string.Empty),
                new SqlParameter("@referencing_schema", info.Schema ?? string.Empty),
                new SqlParameter("@referencing_name", info.Name),
                new SqlParameter("@user_id", currentUserService.Id)
            ).ToListAsync();

            // Grouping uses the requested object's database id. The result becomes a list so that
            // relationship rows can be appended and each entry can be updated in place below.
            var filteredDependencies = DependencyGroupingService.Group(info.DatabaseId, dependencies).ToList();

            // Relationships are added before the loop, so relation rows also receive a
            // has-children check.
            await AddRelationships(info, filteredDependencies, new ReferencedDependencyRelationshipsService(context, currentUserService), join);

            foreach (DependencyQueryModel dependency in filteredDependencies)
            {
                // The child lookup takes its type from GetObjectType, so a FRAME row is looked up
                // by its ObjectType. A null or empty type is sent as a literal two-quote-character
                // string, whereas the other parameters fall back to an empty string.
                string objectType = GetObjectType(dependency);
                dependency.HasChildren = await context.IntResult.FromSqlRaw(usesHasChildrenQuery,
                    new SqlParameter("@referencing_server", dependency.Server ?? string.Empty),
                    new SqlParameter("@referencing_type", string.IsNullOrEmpty(objectType) ? "''": objectType),
                    new SqlParameter("@referencing_database", dependency.Database ?? string.Empty),
                    new SqlParameter("@referencing_schema", dependency.Schema ?? string.Empty),
                    new SqlParameter("@referencing_name", dependency.Name),
                    new SqlParameter("@user_id", currentUserService.Id)
                ).CountAsync() > 0;

                // The UNRESOLVED default is applied after the child lookup, so the lookup still
                // sees the row's original type rather than this marker.
                dependency.Type = string.IsNullOrEmpty(dependency.Type) ? "UNRESOLVED" : dependency.Type;
                dependency.ObjectSubtype = string.IsNullOrEmpty(dependency.ObjectSubtype) ? "UNRESOLVED" : dependency.ObjectSubtype;
            }

            // Show-schema is read from the root database, not from the database of the requested
            // object.
            var showSchema = await GetDatabaseShowSchema(rootDatabaseId);

            return new DependencyObjectDTOCollectionMapper().Map(filteredDependencies, rootDatabaseId, showSchema);
        }

        /// <summary>
        /// Mirrors GetUsesDependencies for the opposite direction. Here the parameters describe the
        /// referenced side, and relationship rows come from
        /// ReferencingDependencyRelationshipsService.
        /// </summary>
        public async Task<IEnumerable<DependencyObjectDTO>> GetUsedByDependencies(int rootDatabaseId, DependencyInformation info, DependencyJoinsEnum.DependencyJoins[] join = null)
        {
            string sql = SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), "Resources.UsedByDependencies.sql");
            sql = ReplaceParameters(sql);
            string usedByHasChildrenQuery = SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), "Resources.UsedByHasChildrenDependencies.sql");
            usedByHasChildrenQuery = ReplaceParameters(usedByHasChildrenQuery);

            var dependencies = await context.DependencyQueryModel.FromSqlRaw(sql,
                new SqlParameter("@referenced_server", info.Server ?? string.Empty),
                new SqlParameter("@referenced_type", info.ObjectType ?? string.Empty),
                new SqlParameter("@referenced_database", info.Database ?? string.Empty),
                new SqlParameter("@referenced_schema", info.Schema ?? string.Empty),
                new SqlParameter("@referenced_name", info.Name),
                new SqlParameter("@user_id", currentUserService.Id)
            ).ToListAsync();

            var filteredDependencies = DependencyGroupingService.Group(info.DatabaseId, dependencies).ToList();

            await AddRelationships(info, filteredDependencies, new ReferencingDependencyRelationshipsService(context, currentUserService), join);

            foreach (DependencyQueryModel dependency in filteredDependencies)
            {
                string objectType = GetObjectType(dependency);
                // This direction fetches the child rows in full and tests them with Any, while the
                // uses direction counts them in the database. Both give true when at least one row
                // comes back.
                List<IntResult> hasChildrenResult = await context.IntResult.FromSqlRaw(usedByHasChildrenQuery,
                    new SqlParameter("@referenced_server", dependency.Server ?? string.Empty),
                    new SqlParameter("@referenced_type", string.IsNullOrEmpty(objectType) ? "''" : objectType),
                    new SqlParameter("@referenced_database", dependency.Database ?? string.Empty),
                    new SqlParameter("@referenced_schema", dependency.Schema ?? string.Empty),
                    new SqlParameter("@referenced_name", dependency.Name),
                    new SqlParameter("@user_id", currentUserService.Id)
                ).ToListAsync();
                dependency.Type = string.IsNullOrEmpty(dependency.Type) ? "UNRESOLVED" : dependency.Type;
                dependency.ObjectSubtype = string.IsNullOrEmpty(dependency.ObjectSubtype) ? "UNRESOLVED" : dependency.ObjectSubtype;
                dependency.HasChildren = hasChildrenResult.Any();
            }

            var showSchema = await GetDatabaseShowSchema(rootDatabaseId);

            return new DependencyObjectDTOCollectionMapper().Map(filteredDependencies, rootDatabaseId, showSchema);
        }

        /// <summary>
        /// Example: if the procedure-like supported types have type strings A and B, each procedure
        /// token becomes 'A','B', and the table list is built the same way. A query without the
        /// tokens comes back unchanged.
        /// </summary>
        public static string ReplaceParameters(string query)
        {
            var tableTypes = ObjectTypeHandler.GetAllTableLikeObjectsSupport();
            var procedureTypes = ObjectTypeHandler.GetAllProcedureLikeObjectsSupport();
            query = query.Replace(PROCEDURE_TYPES_PARAMETER, string.Join(',', procedureTypes.Select(y => "'" + y.TypeString + "'")));
            query = query.Replace(TABLE_TYPES_PARAMETER, string.Join(',', tableTypes.Select(y => "'" + y.TypeString + "'")));
            return query;
        }

        /// <summary>
        /// Returns Type unless it equals FRAME, in which case ObjectType is returned. A null Type
        /// makes the null-conditional test false, so null is returned.
        /// </summary>
        private string GetObjectType(DependencyQueryModel dependency)
        {
            if (dependency.Type?.Equals("FRAME") != true)
            {
                return dependency.Type;
            }

            return dependency.ObjectType;
        }

        /// <summary>
        /// Appends relationship rows only when EnumTools.HasAnyItem finds Relationships in the join
        /// array. Otherwise the list is left as it is.
        /// </summary>
        private async Task AddRelationships(DependencyInformation info, List<DependencyQueryModel> filteredDependencies, IDependencyRelationshipsService service, DependencyJoinsEnum.DependencyJoins[] join = null)
        {
            if (EnumTools.HasAnyItem(join, DependencyJoinsEnum.DependencyJoins.Relationships))
            {
                var relations = await service.GetDependencyRelationships(info);
                filteredDependencies.AddRange(relations);
            }
        }

        /// <summary>
        /// Projects just the three columns the rule needs, then lets ShowSchemaService combine the
        /// database's own setting with its override.
        /// </summary>
        private async Task<bool> GetDatabaseShowSchema(int databaseId)
        {
            var databasesQuery = await context.Databases
                .Select(x => new Databases
                {
                    DatabaseId = x.DatabaseId,
                    ShowSchema = x.ShowSchema,
                    ShowSchemaOverride = x.ShowSchemaOverride
                }).FirstOrDefaultAsync(x => x.DatabaseId == databaseId);

            return ShowSchemaService.GetShowSchema(databasesQuery.ShowSchema, databasesQuery.ShowSchemaOverride);
        }
    }
}
