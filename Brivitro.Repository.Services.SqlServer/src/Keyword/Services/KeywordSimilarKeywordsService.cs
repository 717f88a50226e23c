/*
 * Builds deferred SQL Server queries that return keywords with counts of matching object-keyword
 * rows, limited to what the current user may see. GetShortKeywords and GetSimilarKeywords share
 * one LINQ pipeline over ObjectKeywords: a LIKE text match, an optional SourceId filter, a
 * permission filter, then grouping by keyword. GetTopSimilarKeywords instead runs raw SQL against
 * KeywordSimples, choosing the query text from the user's global DocumentationView permission and
 * passing shared global parameters plus @database_id. Each public method awaits only the
 * permission lookup, and the query runs when the caller enumerates the returned IQueryable.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Similars;
using Brivitro.Repository.Services.Features.Keyword.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.SqlServer.Features.Keyword.Tools.QueryBuilders;
using Brivitro.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Keyword.Services
{
    public class KeywordSimilarKeywordsService : IKeywordSimilarKeywordsService
    {
        private readonly RepositoryDbContext repositoryDbContext;
        private readonly IGlobalSQLParametersProvider globalSQLParametersProvider;
        /// <summary>
        /// Used only to read the current user's global permission record.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        public KeywordSimilarKeywordsService(
            RepositoryDbContext repositoryDbContext,
            IGlobalSQLParametersProvider globalSQLParametersProvider,
            IUnitOfWork unitOfWork)
        {
            this.repositoryDbContext = repositoryDbContext;
            this.globalSQLParametersProvider = globalSQLParametersProvider;
            this.unitOfWork = unitOfWork;
        }

        public async Task<IQueryable<KeywordSimple>> GetShortKeywords(KeywordParameters keywordParameters, CancellationToken ct = default)
        {
            // Spaces around the phrase let the pattern "% word %" match only whole space-separated
            // words. For example, " customer order date " matches stored "order" through "% order
            // %", but not stored "ord". The length check then drops the stored keyword that equals
            // the whole phrase.
            var keywordForSearching = " " + keywordParameters.Keyword + " ";
            var results = repositoryDbContext.ObjectKeywords
                 .Where(objectKeyword => EF.Functions.Like(keywordForSearching, "% " + objectKeyword.Keyword + " %"))
                 .Where(objectKeyword => keywordParameters.Keyword.Length > objectKeyword.Keyword.Length);
            results = FilterBySourceId(keywordParameters, results);
            results = await FilterByUserPermissions(results, ct);
            var keywordsResult = results
              .GroupBy(objectKeyword => objectKeyword.Keyword)
              .OrderByDescending(keywordTerm => keywordTerm.Count())
              .Select(
                  group => new KeywordSimple
                  {
                      Keyword = group.Key,
                      Count = group.Sum(keyword => keyword.Type != "X" ? 1 : 0)
                  }
              )
                .Where(keywordSimple => keywordSimple.Count > 0);

            return keywordsResult;
        }
        public async Task<IQueryable<KeywordSimple>> GetSimilarKeywords(KeywordParameters keywordParameters, CancellationToken ct = default)
        {
            var keywordSearchPattern = "%" + keywordParameters.Keyword + "%";
            var results = repositoryDbContext.ObjectKeywords
                 .Where(objectKeyword => EF.Functions.Like("%" + objectKeyword.Keyword + "%", keywordSearchPattern))
                 .Where(objectKeyword => objectKeyword.Keyword != keywordParameters.Keyword);
            results = FilterBySourceId(keywordParameters, results);
            results = await FilterByUserPermissions(results, ct);
            var keywordsResult = results
              .GroupBy(
                  objectKeyword => objectKeyword.Keyword,
                  (key, group) => new KeywordSimple
                  {
                      Keyword = key,
                      Count = group.Sum(keyword => keyword.Type != "X" ? 1 : 0)
                  }
              )
              .OrderByDescending(keywordTerm => keywordTerm.Count);
            return keywordsResult;
        }
        public async Task<IQueryable<KeywordSimple>> GetTopSimilarKeywords(int? sourceId, CancellationToken ct = default)
        {
            var topSimilarKeywordsQuery = await GetTopSimilarKeywordsQueryBasedOnPermissions(ct);
            // Only SourceId is set, so Keyword stays null and CreateSqlParameters adds no @keyword
            // parameter.
            var keywordTerms = await FilterByKeywordAndDatabase(
                repositoryDbContext.KeywordSimples,
                new KeywordParameters() { SourceId = sourceId },
                topSimilarKeywordsQuery,
                ct
            );
            var keywordResults = keywordTerms
                 .Where(keywordTerm => keywordTerm.Count > 0)
                 .OrderByDescending(keywordTerm => keywordTerm.Count)
                 .ThenBy(keywordTerm => keywordTerm.Keyword);
            return keywordResults;
        }
        private static IQueryable<ObjectKeywords> FilterBySourceId(KeywordParameters keywordParameters, IQueryable<ObjectKeywords> source)
        {
            // A null SourceId applies no filter, so keywords from every database are included.
            if (keywordParameters.SourceId.HasValue)
            {
                source = source.Where(objectKeyword => objectKeyword.DatabaseId == keywordParameters.SourceId);
            }

            return source;
        }

        private async Task<IQueryable<ObjectKeywords>> FilterByUserPermissions(IQueryable<ObjectKeywords> source, CancellationToken ct)
        {
            var globalPermission = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);
            // A DocumentationView of 1 leaves the query unrestricted. Any other value keeps only
            // the object types T, C, R, F and G whose ObjectId appears in the matching permission
            // view. Rows with any other ObjectType are dropped. Each && pair binds before the ||
            // operators.
            if (globalPermission.DocumentationView != 1)
            {
                source = source.Where(
                    objectKeyword => objectKeyword.ObjectType == "T" && repositoryDbContext.PermissionsTablesV.Any(permissionTable => permissionTable.ObjectId == objectKeyword.ObjectId)
                        || objectKeyword.ObjectType == "C" && repositoryDbContext.PermissionsColumnsV.Any(permissionColumn => permissionColumn.ObjectId == objectKeyword.ObjectId)
                        || objectKeyword.ObjectType == "R" && repositoryDbContext.PermissionsReportsV.Any(permissionReport => permissionReport.ObjectId == objectKeyword.ObjectId)
                        || objectKeyword.ObjectType == "F" && repositoryDbContext.PermissionsReportColumnsV.Any(permissionReportColumn => permissionReportColumn.ObjectId == objectKeyword.ObjectId)
                        || objectKeyword.ObjectType == "G" && repositoryDbContext.PermissionsTermsV.Any(permissionTermV => permissionTermV.ObjectId == objectKeyword.ObjectId)
                );
            }

            return source;
        }

        /// <summary>
        /// The values are passed as SqlParameter objects rather than written into the query text.
        /// The query must name only parameters that CreateSqlParameters supplies.
        /// </summary>
        private async Task<IQueryable<TEntity>> FilterByKeywordAndDatabase<TEntity>(DbSet<TEntity> dbSet, KeywordParameters keywordParameters, string query, CancellationToken ct = default)
            where TEntity : class
        {
            var sqlParameters = await CreateSqlParameters(keywordParameters, ct);
            return dbSet.FromSqlRaw(query, sqlParameters);
        }

        private async Task<SqlParameter[]> CreateSqlParameters(KeywordParameters keywordParameters, CancellationToken ct)
        {
            // @database_id is always added, with DBNull when SourceId is null, so the raw query
            // can always reference it.
            var databaseIdParameter = keywordParameters.SourceId.HasValue
                ? (object)keywordParameters.SourceId.Value
                : DBNull.Value;

            // Starts from the shared global parameters and then appends the keyword-specific ones.
            var parameters = (await globalSQLParametersProvider.GetQueryParametersAsync(ct)).ToList();
            parameters.Add(new SqlParameter("@database_id", databaseIdParameter));
            // @keyword is present only for a non-empty keyword, so a query that references it
            // needs a keyword to be set.
            if (!string.IsNullOrEmpty(keywordParameters.Keyword))
            {
                parameters.Add(new SqlParameter("@keyword", keywordParameters.Keyword));
            }

            return parameters.ToArray();
        }

        private async Task<string> GetTopSimilarKeywordsQueryBasedOnPermissions(CancellationToken ct)
        {
            // Performs the same permission lookup as FilterByUserPermissions, with the same rule
            // that 1 means unrestricted documentation view.
            var gpPermission = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);
            return gpPermission.DocumentationView == 1
                ? KeywordSimilarQueryProviders.GetTopSimilarKeywordsForUserWithDocumentationViewRepo()
                : KeywordSimilarQueryProviders.GetTopSimilarKeywordsForUserWithoutDocumentationViewRepo();
        }
    }
}
