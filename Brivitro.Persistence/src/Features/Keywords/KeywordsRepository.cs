/*
 * Counts how often each keyword appears across objects and returns the ranked list, filtered,
 * sorted and paged by a Sieve model. GetTopKeywordsAsync asks GetTopKeywordsBaseQuery for a flat
 * sequence of keyword and type rows, groups them by keyword, counts them, and runs the whole
 * composed query in one ToListAsync call. For a global viewer the rows come straight from
 * ObjectKeywords. Otherwise five private builders each join ObjectKeywords to a permission view
 * for the current user and one object type, and their results are concatenated. At every level, an
 * empty databaseIds array means no database filter.
 */
using Brivitro.Persistence.Features.Keywords.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Similars;
using Microsoft.EntityFrameworkCore;
using Brivitro.UserContext.Features.User;
using Sieve.Models;
using Sieve.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.UserContext.Features.RepositoryConnection;

namespace Brivitro.Persistence.Features.Keywords
{
    internal class KeywordsRepository : IKeywordsRepository
    {
        /// <summary>
        /// Source of the ObjectKeywords set and of the permission views that every query here
        /// starts from.
        /// </summary>
        private readonly CustomRepositoryContext _dbContext;
        /// <summary>
        /// Supplies the Id that the non-global builders compare with each permission row's UserId.
        /// </summary>
        private readonly IBaseCurrentUserService _currentUserService;
        /// <summary>
        /// Applies the caller's Sieve filters, sorts and paging to the final keyword query.
        /// </summary>
        private readonly ISieveProcessor _sieveProcessor;

        public KeywordsRepository(CustomRepositoryContext dbContext, IBaseCurrentUserService currentUserService, ISieveProcessor sieveProcessor)
        {
            _dbContext = dbContext;
            _currentUserService = currentUserService;
            _sieveProcessor = sieveProcessor;
        }
        
        /// <summary>
        /// Nothing runs against the database until ToListAsync; every step before it only composes
        /// the query, and the cancellation token is used only there.
        /// </summary>
        public async Task<IEnumerable<KeywordSimple>> GetTopKeywordsAsync(SieveModel sieveModel,
            int[] databaseIds, bool globalViewer, CancellationToken cancellationToken)
        {
            var groupQuery = GetTopKeywordsBaseQuery(databaseIds, globalViewer)
                .GroupBy(result => result.Keyword);

            // Rows of type "X" add 0 and all others add 1, so Count is the number of non-"X" rows
            // per keyword. For rows typed A, X, A the count is 2, while a keyword whose rows are
            // all "X" gets 0 and is dropped by the Where. Equal counts are ordered by keyword
            // text, so the default order is deterministic.
            var query = groupQuery
                .Select(group => new
                {
                    Keyword = group.Key,
                    Count = group.Sum(x => x.Type == "X" ? 0 : 1),
                })
                .Where(result => result.Count > 0)
                .OrderByDescending(result => result.Count)
                .ThenBy(result => result.Keyword)
                .Select(result => new KeywordSimple
                {
                    Keyword = result.Keyword,
                    Count = result.Count
                });

            // Sieve works on the KeywordSimple projection, after the zero-count keywords have been
            // removed and the default ordering has been set.
            query = _sieveProcessor.Apply(sieveModel, query)!;
            return await query.ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Returns one row per keyword occurrence, carrying only keyword text and type, so the
        /// caller can group and count without knowing which source a row came from.
        /// </summary>
        private IQueryable<KeywordInfo> GetTopKeywordsBaseQuery(int[] databaseIds, bool globalViewer)
        {
            IQueryable<KeywordInfo> query;
            if (globalViewer)
            {
                // A global viewer skips the permission views entirely. With ids given, only
                // keywords in those databases are kept; with an empty array every ObjectKeywords
                // row is returned.
                query = databaseIds.Length > 0
                    ? _dbContext.ObjectKeywords
                        .Where(objectKeyword => databaseIds.Contains(objectKeyword.DatabaseId))
                        .Select(objectKeyword => new KeywordInfo()
                        {
                            Keyword = objectKeyword.Keyword,
                            Type = objectKeyword.Type
                        })
                    : _dbContext.ObjectKeywords
                        .Select(objectKeyword => new KeywordInfo()
                        {
                            Keyword = objectKeyword.Keyword,
                            Type = objectKeyword.Type
                        });
            }
            else
            {
                // Each builder restricts rows to the current user's permission view and one object
                // type, and all of them take the same databaseIds so the database filter reaches
                // every source.
                var tablesQuery = GetTablesQuery(databaseIds);
                var columnsQuery = GetColumnsQuery(databaseIds);
                var reportsQuery = GetReportsQuery(databaseIds);
                var reportsColumnsQuery = GetReportsColumnsQuery(databaseIds);
                var termsQuery = GetTermsQuery(databaseIds);

                // Concat keeps duplicate rows (UNION ALL in SQL rather than UNION), so the same
                // keyword on two objects still counts twice; a Union would collapse them into one.
                query = tablesQuery
                    .Concat(columnsQuery)
                    .Concat(reportsQuery)
                    .Concat(reportsColumnsQuery)
                    .Concat(termsQuery);
            }
            return query;
        }

        /// <summary>
        /// Joins PermissionsTermsV to ObjectKeywords on ObjectId and keeps pairs whose permission
        /// row has the current user's Id and whose keyword has object type "G". Each matching pair
        /// becomes one output row.
        /// </summary>
        private IQueryable<KeywordInfo> GetTermsQuery(int[] databaseIds)
        {
            var joinedPart = _dbContext.PermissionsTermsV
                .Join(_dbContext.ObjectKeywords,
                    permissionsTermsV => permissionsTermsV.ObjectId,
                    objectKeyword => objectKeyword.ObjectId,
                    (permissionsTermsV, objectKeyword) =>
                        new { permissionsTermsV, objectKeyword }
                ).Where(result => result.permissionsTermsV.UserId == _currentUserService.Id
                                  && result.objectKeyword.ObjectType == "G");

            // The database filter is added only when ids are given, so an empty array leaves
            // keywords from all databases in the result.
            if (databaseIds.Length > 0)
            {
                joinedPart = joinedPart.Where(result => databaseIds.Contains(result.objectKeyword.DatabaseId));
            }

            // Only keyword and type are projected, the same shape as the global branch and the
            // other builders, so every source can be concatenated as IQueryable<KeywordInfo>.
            var selectedPart = joinedPart
                .Select(result => new KeywordInfo
                {
                    Keyword = result.objectKeyword.Keyword,
                    Type = result.objectKeyword.Type
                });
            return selectedPart;
        }

        /// <summary>
        /// Same shape as GetTermsQuery, over PermissionsReportColumnsV and object type "F".
        /// </summary>
        private IQueryable<KeywordInfo> GetReportsColumnsQuery(int[] databaseIds)
        {
            var joinedPart = _dbContext.PermissionsReportColumnsV
                .Join(_dbContext.ObjectKeywords,
                    permissionsReportColumnsV => permissionsReportColumnsV.ObjectId,
                    objectKeyword => objectKeyword.ObjectId,
                    (permissionsReportColumnsV, objectKeyword) =>
                        new { permissionsReportColumnsV, objectKeyword }
                ).Where(result => result.permissionsReportColumnsV.UserId == _currentUserService.Id
                                  && result.objectKeyword.ObjectType == "F");

            if (databaseIds.Length > 0)
            {
                joinedPart = joinedPart.Where(result => databaseIds.Contains(result.objectKeyword.DatabaseId));
            }

            var selectedPart = joinedPart
                .Select(result => new KeywordInfo
                {
                    Keyword = result.objectKeyword.Keyword,
                    Type = result.objectKeyword.Type
                });
            return selectedPart;
        }

        /// <summary>
        /// Same shape as GetTermsQuery, over PermissionsReportsV and object type "R".
        /// </summary>
        private IQueryable<KeywordInfo> GetReportsQuery(int[] databaseIds)
        {
            var joinedPart = _dbContext.PermissionsReportsV
                .Join(_dbContext.ObjectKeywords,
                    permissionsReportsV => permissionsReportsV.ObjectId,
                    objectKeyword => objectKeyword.ObjectId,
                    (permissionsReportsV, objectKeyword) =>
                        new { permissionsReportsV, objectKeyword }
                ).Where(result => result.permissionsReportsV.UserId == _currentUserService.Id
                                  && result.objectKeyword.ObjectType == "R");

            if (databaseIds.Length > 0)
            {
                joinedPart = joinedPart.Where(result => databaseIds.Contains(result.objectKeyword.DatabaseId));
            }

            var selectedPart = joinedPart
                .Select(result => new KeywordInfo
                {
                    Keyword = result.objectKeyword.Keyword,
                    Type = result.objectKeyword.Type
                });
            return selectedPart;
        }

        /// <summary>
        /// Same shape as GetTermsQuery, over PermissionsColumnsV and object type "C".
        /// </summary>
        private IQueryable<KeywordInfo> GetColumnsQuery(int[] databaseIds)
        {
            var joinedPart = _dbContext.PermissionsColumnsV
                .Join(_dbContext.ObjectKeywords,
                    permissionsColumnsV => permissionsColumnsV.ObjectId,
                    objectKeyword => objectKeyword.ObjectId,
                    (permissionsColumnsV, objectKeyword) =>
                        new { permissionsColumnsV, objectKeyword }
                ).Where(result => result.permissionsColumnsV.UserId == _currentUserService.Id
                                  && result.objectKeyword.ObjectType == "C");

            if (databaseIds.Length > 0)
            {
                joinedPart = joinedPart.Where(result => databaseIds.Contains(result.objectKeyword.DatabaseId));
            }

            var selectedPart = joinedPart
                .Select(result => new KeywordInfo
                {
                    Keyword = result.objectKeyword.Keyword,
                    Type = result.objectKeyword.Type
                });
            return selectedPart;
        }

        /// <summary>
        /// Same shape as GetTermsQuery, over PermissionsTablesV and object type "T". Another object
        /// type would need a builder like this one plus its own Concat step in
        /// GetTopKeywordsBaseQuery.
        /// </summary>
        private IQueryable<KeywordInfo> GetTablesQuery(int[] databaseIds)
        {
            var joinedPart = _dbContext.PermissionsTablesV
                .Join(_dbContext.ObjectKeywords,
                    permissionsTablesV => permissionsTablesV.ObjectId,
                    objectKeyword => objectKeyword.ObjectId,
                    (permissionsTablesV, objectKeyword) =>
                        new { permissionsTablesV, objectKeyword }
                ).Where(result => result.permissionsTablesV.UserId == _currentUserService.Id
                                  && result.objectKeyword.ObjectType == "T");
            if (databaseIds.Length > 0)
            {
                joinedPart = joinedPart.Where(result => databaseIds.Contains(result.objectKeyword.DatabaseId));
            }

            var selectedPart = joinedPart
                .Select(result => new KeywordInfo
                {
                    Keyword = result.objectKeyword.Keyword,
                    Type = result.objectKeyword.Type
                });
            return selectedPart;
        }
    }
}
