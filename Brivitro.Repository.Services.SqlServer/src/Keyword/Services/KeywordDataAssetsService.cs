/*
 * Builds keyword search queries over columns, tables, reports and report fields, and lists the
 * sources a user can search. Each asset method takes its SQL text from the query provider and
 * looks up the tag custom field id through the keyword custom fields service. It then calls
 * GetSpecificAssetsAsync, which gathers the global parameters plus @database_id, @keyword and
 * @custom_field_id and binds the SQL to the matching DbSet with FromSqlRaw. GetSourceSearchInfo
 * reads the user's global permissions once and filters database and reporting sources with them.
 * It then maps the rows to DTOs ordered by title.
 */
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;
using Brivitro.Repository.Services.Features.Keyword.DTOS;
using Brivitro.Repository.Services.Features.Keyword.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Keyword.Services.Tools;
using Brivitro.Repository.Services.SqlServer.Features.Keyword.Tools.QueryBuilders;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Keyword.Services
{
    using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;
    /// <summary>
    /// Runs the keyword searches over columns, tables, reports and report fields, and lists the
    /// sources the current user can search.
    /// </summary>
    public class KeywordDataAssetsService : IKeywordDataAssetsService
    {
        private readonly RepositoryDbContext repositoryDbContext;
        private readonly IKeywordCustomFieldsService keywordCustomFieldsService;
        private readonly ICurrentUserService currentUserService;
        private readonly IGlobalSQLParametersProvider globalSQLParametersProvider;
        private readonly IUnitOfWork unitOfWork;

        public KeywordDataAssetsService(RepositoryDbContext repositoryDbContext,
            IKeywordCustomFieldsService keywordCustomFieldsService, ICurrentUserService currentUserService,
            IGlobalSQLParametersProvider globalSQLParametersProvider, IUnitOfWork unitOfWork)
        {
            this.repositoryDbContext = repositoryDbContext;
            this.keywordCustomFieldsService = keywordCustomFieldsService;
            this.currentUserService = currentUserService;
            this.globalSQLParametersProvider = globalSQLParametersProvider;
            this.unitOfWork = unitOfWork;
        }

        public async Task<IQueryable<KeywordColumn>> GetColumns(KeywordParameters keywordParameters, CancellationToken cancellationToken = default)
        {
            string query = KeywordDataAssetsQueryProviders.GetKeywordColumns();
            // If no open tags field exists for columns, this is -1, and -1 is bound as
            // @custom_field_id.
            var columnTagsCustomFieldId = await keywordCustomFieldsService.GetColumnTagCustomFieldId(cancellationToken);

            return await GetSpecificAssetsAsync(repositoryDbContext.KeywordColumns, keywordParameters, columnTagsCustomFieldId, query, cancellationToken);
        }

        public async Task<IQueryable<KeywordTable>> GetTables(KeywordParameters keywordParameters, CancellationToken cancellationToken = default)
        {
            string query = KeywordDataAssetsQueryProviders.GetKeywordTables();
            // Uses the table-specific lookup, so a tag field defined only on columns is not found
            // here.
            var tableTagsCustomFieldId = await keywordCustomFieldsService.GetTablesTagCustomFieldId(cancellationToken);

            return await GetSpecificAssetsAsync(repositoryDbContext.KeywordTables, keywordParameters, tableTagsCustomFieldId, query, cancellationToken);
        }

        public async Task<IQueryable<KeywordReport>> GetReports(KeywordParameters keywordParameters, CancellationToken cancellationToken = default)
        {
            string query = KeywordDataAssetsQueryProviders.GetKeywordReports();
            // Uses the report-specific lookup, so this id can differ from the column tag id that
            // GetReportFields uses.
            var reportTagsCustomFieldId = await keywordCustomFieldsService.GetReportsTagCustomFieldId(cancellationToken);

            return await GetSpecificAssetsAsync(repositoryDbContext.KeywordReports, keywordParameters, reportTagsCustomFieldId, query, cancellationToken);
        }

        public async Task<IQueryable<KeywordReportField>> GetReportFields(KeywordParameters keywordParameters, CancellationToken cancellationToken = default)
        {
            string query = KeywordDataAssetsQueryProviders.GetKeywordReportFields();
            // Report fields use the column tag field id. The report tag field id is not used here.
            var columnTagsCustomFieldId = await keywordCustomFieldsService.GetColumnTagCustomFieldId(cancellationToken);

            // The SQL text comes from the report fields provider and the entity set is
            // KeywordReportFields, but the tag id is the same one GetColumns uses.
            return await GetSpecificAssetsAsync(repositoryDbContext.KeywordReportFields, keywordParameters, columnTagsCustomFieldId, query, cancellationToken);
        }

        /// <summary>
        /// Database-class sources are filtered by documentation view on the database or any of its
        /// children. External connections are added with Union. The reporting visibility filter
        /// then applies to the combined set.
        /// </summary>
        public async Task<IEnumerable<DatabaseSearchInfoDTO>> GetSourceSearchInfo(CancellationToken cancellationToken = default)
        {
            // The same permissions object is passed to both filters below, so they share one read
            // of the user's global permissions.
            var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);
            // The query is translated to SQL and run in the database only when ToListAsync
            // executes. UNION removes rows that appear in both sets, and the projection reads only
            // the four listed columns. The final Select runs in memory over the loaded list. It
            // stays lazy, so the DTO mapping through TypeService and ClassService runs again each
            // time the result is enumerated, but the database is not queried again.
            var list = (await repositoryDbContext.Databases
                    .Where(d => d.Class == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database))
                    .FilterDatabaseBySelfOrAnyChildrenDocumentationView(repositoryDbContext, currentUserService, permissions, true)
                .Union(repositoryDbContext.Databases
                    .Where(d => d.Class == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Reporting)))
                .FilterReportingByVisibility(repositoryDbContext, currentUserService, permissions, true)
                .Select(d => new Databases
                {
                    DatabaseId = d.DatabaseId,
                    Title = d.Title,
                    Type = d.Type,
                    Class = d.Class
                })
                .OrderBy(d => d.Title)
                .ToListAsync(cancellationToken)).Select(d => new DatabaseSearchInfoDTO(d.DatabaseId, d.Title, Application.Common.Tools.TypeService.GetType(d.Class, d.Type, null), Application.Common.Tools.ClassService.GetClass(d.Class)));

            // The result is a deferred projection over an already loaded list, not a new database
            // query.
            return list;
        }

        /// <summary>
        /// Returns a composable query built from raw SQL. Nothing runs until the caller enumerates
        /// it.
        /// </summary>
        private async Task<IQueryable<TEntity>> GetSpecificAssetsAsync<TEntity>(DbSet<TEntity> entity, KeywordParameters keywordParameters, int customFieldId, string query, CancellationToken ct = default) where TEntity : class
        {
            // The parameters must be fully gathered before FromSqlRaw, because their names must
            // match the placeholders in the SQL text from the query provider.
            var sqlParameters = await GetSqlParameters(keywordParameters, customFieldId, ct);
            // Values are sent as SqlParameter objects rather than spliced into the SQL text.
            // Further LINQ operators the caller adds are composed on top of this raw SQL.
            return entity.FromSqlRaw(query, sqlParameters);
        }

        private async Task<SqlParameter[]> GetSqlParameters(KeywordParameters keywordParameters, int customFieldId, CancellationToken ct = default)
        {
            // With no SourceId, @database_id is sent as SQL NULL. DBNull is used because a plain
            // null value on SqlParameter is not sent as NULL.
            object databaseIdParameter = keywordParameters.SourceId.HasValue
                ? keywordParameters.SourceId.Value
                : System.DBNull.Value;

            // The global parameters come first and the three keyword parameters are appended after
            // them. For SourceId 5 the call sends @database_id = 5; for a null SourceId it sends
            // SQL NULL. The keyword is passed through KeywordHelper.GetFormatedKeyword before it
            // is bound, so the SQL sees the formatted value, not the raw input.
            return (await globalSQLParametersProvider.GetQueryParametersAsync(ct))
                .Append(new SqlParameter("@database_id", databaseIdParameter))
                .Append(new SqlParameter("@keyword", KeywordHelper.GetFormatedKeyword(keywordParameters.Keyword)))
                .Append(new SqlParameter("@custom_field_id", customFieldId))
                .ToArray();
        }
    }
}
