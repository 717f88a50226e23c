/*
 * Reads and updates data sources (Databases rows) along two paths. Lookups that skip permissions
 * go through a memory cache that holds every non-glossary row, loaded in one query and mapped with
 * AutoMapper in memory; GetNewestModificationDateAsync supplies that cache's version. Data-quality
 * listing and counting instead build a query that runs in the database. They pick a permission
 * filter from the requested role action, apply the Sieve model and project with AutoMapper.
 * Custom-field writes take the cached entity, attach it to the context, set its properties by
 * reflection and save.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Base;
using Brivitro.Persistence.Features.DataSources.Cache;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Sieve;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Tools.Extensions;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.DataSources
{
    internal sealed class DataSourcesRepository : Repository<Databases>, IDataSourcesRepository
    {
        private readonly CustomRepositoryContext _customRepositoryContext;
        private readonly IDataSourceQueryProvider _queryProvider;
        private readonly IDatabasesMemoryCache _memoryCache;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IBaseCurrentUserService currentUserService;
        private readonly ISieveProcessor _sieveProcessor;
        private readonly IMapper _mapper;
        /// <summary>
        /// This is the Class value that marks glossary entries; the cache loader drops rows that
        /// carry it.
        /// </summary>
        private readonly string glossaryObjectType = "Glossary";

        public DataSourcesRepository(CustomRepositoryContext customRepositoryContext, IDataSourceQueryProvider queryProvider, IDatabasesMemoryCache memoryCache, IUnitOfWork unitOfWork, IBaseCurrentUserService currentUserService, ISieveProcessor sieveProcessor, IMapper mapper)
            : base(customRepositoryContext)
        {
            this._customRepositoryContext = customRepositoryContext;
            this._queryProvider = queryProvider;
            this._memoryCache = memoryCache;
            this._unitOfWork = unitOfWork;
            this.currentUserService = currentUserService;
            this._sieveProcessor = sieveProcessor;
            this._mapper = mapper;
        }

        /// <summary>
        /// Finds the id in the cached list, not in the database, so no permission filter applies
        /// and glossary rows are never found. The match, or null when there is none, is handed to
        /// AutoMapper.
        /// </summary>
        public async Task<TResult?> ProjectToFirstOrDefaultWithoutPermissionsAsync<TResult>(int dataSourceId, CancellationToken cancellationToken = default)
        {
            var database = (await GetAllDatabasesFromCache(cancellationToken)).FirstOrDefault(dataSource => dataSource.DatabaseId == dataSourceId);

            return _mapper.Map<TResult>(database);
        }

        /// <summary>
        /// Materialises whatever projected base query the query provider returns; unlike the
        /// cache-based lookups, this hits the database on every call.
        /// </summary>
        public async Task<IList<TResult>> ProjectToListAsync<TResult>(CancellationToken cancellationToken = default)
        {
            return await (await _queryProvider.GetProjectedBaseQueryAsync<TResult>(cancellationToken: cancellationToken)).ToListAsync(cancellationToken);
        }

        /// <summary>
        /// The Sieve model goes through ApplyWithoutPagination, and ProjectTo then turns the
        /// mapping into part of the query, so only TResult columns are loaded.
        /// </summary>
        public async Task<IList<TResult>> ProjectToListWithFiltersAsync<TResult>(CustomSieveModel customSieveModel, IList<string> supportedTypes, CancellationToken cancellationToken = default)
        {
            var query = await GetPermittedDatabasesForDataQualityQuery(customSieveModel, supportedTypes, cancellationToken);

            return await _sieveProcessor.ApplyWithoutPagination(customSieveModel, query).ProjectTo<TResult>(_mapper.ConfigurationProvider).ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Maps the whole cached list in memory with no permission check, and ToList gathers the
        /// mapped sequence into a list.
        /// </summary>
        public async Task<IList<TResult>> ProjectToListWithoutPermissionsAsync<TResult>(CancellationToken cancellationToken = default)
        {
            var databases = await GetAllDatabasesFromCache(cancellationToken);

            return _mapper.Map<IEnumerable<TResult>>(databases).ToList();
        }

        /// <summary>
        /// Only filtering is applied before counting, so any sorting in the model does not reach
        /// this query.
        /// </summary>
        public async Task<int> CountWithFiltersAsync(CustomSieveModel customSieveModel, IList<string> supportedTypes, CancellationToken cancellationToken = default)
        {
            var query = await GetPermittedDatabasesForDataQualityQuery(customSieveModel, supportedTypes, cancellationToken);

            return await _sieveProcessor.ApplyFiltering(customSieveModel, query).CountAsync(cancellationToken);
        }

        /// <summary>
        /// Builds the collection from the Fields value of the cached entity through
        /// CustomFieldCollection.From.
        /// </summary>
        public async Task<CustomFieldCollection> GetCustomFieldsAsync(int dataSourceId, CancellationToken cancellationToken = default)
        {
            var dataSource = (await GetAllDatabasesFromCache(cancellationToken)).FirstOrDefault(dataSource => dataSource.DatabaseId == dataSourceId);

            return CustomFieldCollection.From(dataSource.Fields);
        }

        /// <summary>
        /// Checks existence against the cached non-glossary rows, so the id of a glossary row
        /// reports false.
        /// </summary>
        public async Task<bool> ExistsAsync(int dataSourceId, CancellationToken cancellationToken = default) =>
            (await GetAllDatabasesFromCache(cancellationToken)).Any(dataSource => dataSource.DatabaseId == dataSourceId);

        /// <summary>
        /// Edits go to the cached instance itself: Attach starts tracking it in this context, so
        /// the property values set afterwards are written by SaveChangesAsync.
        /// </summary>
        public async Task PutCustomFieldsAsync(int dataSourceId, IReadOnlyList<CustomFieldInfo> customFieldsInfo, CancellationToken cancellationToken = default)
        {
            var dataSource = (await GetAllDatabasesFromCache(cancellationToken)).FirstOrDefault(dataSource => dataSource.DatabaseId == dataSourceId);

            Attach(dataSource);

            foreach (var customFieldInfo in customFieldsInfo)
            {
                // FirstLetterToUpper gives the property name looked up on Databases by reflection;
                // the value is trimmed, and a null value stays null.
                typeof(Databases).GetProperty(customFieldInfo.Name.FirstLetterToUpper()).SetValue(dataSource, customFieldInfo.Value?.Trim());
            }

            await _customRepositoryContext.SaveChangesAsync(cancellationToken);
        }

        /// <summary>
        /// Takes the maximum over every Databases row, glossary rows included, because this query
        /// has no Class filter; DatabasesMemoryCache uses the result as its version.
        /// </summary>
        public Task<DateTime> GetNewestModificationDateAsync(CancellationToken cancellationToken = default)
        {
            return _customRepositoryContext.Databases.MaxAsync(database => database.LastModificationDate, cancellationToken);
        }

        /// <summary>
        /// The lambda is the cache's loader: one query pulls every non-glossary row into a list.
        /// The token is captured by the lambda and also passed to the cache call.
        /// </summary>
        private Task<IEnumerable<Databases>?> GetAllDatabasesFromCache(CancellationToken cancellationToken = default)
        {
            return _memoryCache.GetOrCreateAsync(async () => await _customRepositoryContext.Databases.Where(database => database.Class != glossaryObjectType).ToListAsync(cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Starts from all Databases rows and lets the role action pick the permission filter,
        /// passing supportedTypes to each one. A null sieve model, or any other role action, falls
        /// through to the documentation-view filter.
        /// </summary>
        private async Task<IQueryable<Databases>> GetPermittedDatabasesForDataQualityQuery(CustomSieveModel? customSieveModel, IList<string> supportedTypes, CancellationToken cancellationToken)
        {
            IQueryable<Databases> query = _customRepositoryContext.Databases;
            var globalPermissions = await _unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

            if (customSieveModel?.RoleAction is RoleActionType.RoleAction.DocumentationEdit)
            {
                query = query.FilterDatabaseBySelfOrAnyChildrenForDataQualityDocumentationEdit(_customRepositoryContext, currentUserService, globalPermissions, supportedTypes);
            }
            else if (customSieveModel?.RoleAction is RoleActionType.RoleAction.ManageExternalQueries)
            {
                query = query.FilterByManageExternalQueriesForDataQuality(_customRepositoryContext, currentUserService, globalPermissions, supportedTypes);
            }
            else
            {
                query = query.FilterDatabaseBySelfOrAnyChildrenDocumentationViewForDataQuality(_customRepositoryContext, currentUserService, globalPermissions, supportedTypes);
            }

            return query;
        }

        private void Attach(Databases database)
        {
            _customRepositoryContext.Databases.Attach(database);
        }
    }
}
