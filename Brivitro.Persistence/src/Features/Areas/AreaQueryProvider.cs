/*
 * Builds queries over areas, optionally narrowed by a caller's filter expression, with or without
 * a permission filter for the current user. The permission variants first load the current user's
 * global permissions, then pass the filtered query to a delegate that applies either the
 * visibility filter or the documentation-edit filter. The projected variants then map the result
 * with AutoMapper's ProjectTo. Only the permission lookup runs at once, and the returned query
 * itself runs when it is enumerated.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.Areas.Interfaces;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;


namespace Brivitro.Persistence.Features.Areas
{
    using Areas = Brivitro.Repository.EntityFrameworkModel.Models.Areas;

    public class AreaQueryProvider : IAreaQueryProvider
    {
        private readonly CustomRepositoryContext customRepositoryContext;
        /// <summary>
        /// Supplies the current user's global permissions that both permission filters need.
        /// </summary>
        private readonly IGlobalPermissionsRepository globalPermissionsRepository;
        /// <summary>
        /// Passed into the permission filter extensions together with the context and the global
        /// permissions.
        /// </summary>
        private readonly IBaseCurrentUserService currentUserService;
        private readonly IMapper mapper;

        public AreaQueryProvider(CustomRepositoryContext customRepositoryContext,
                IGlobalPermissionsRepository globalPermissionsRepository,
                IBaseCurrentUserService currentUserService,
                IMapper mapper)
        {
            this.customRepositoryContext = customRepositoryContext;
            this.globalPermissionsRepository = globalPermissionsRepository;
            this.currentUserService = currentUserService;
            this.mapper = mapper;
        }

        /// <summary>
        /// Same rows as GetBaseQueryAsync, projected to TResult through the mapper configuration,
        /// so only the mapped columns are selected.
        /// </summary>
        public async Task<IQueryable<TResult>> GetProjectedBaseQueryAsync<TResult>(Expression<Func<Areas, bool>>? filterExpression = null,
            System.Threading.CancellationToken cancellationToken = default)
        {
            IQueryable<Areas> baseQuery = await GetBaseQueryAsync(filterExpression, cancellationToken);
            return baseQuery.ProjectTo<TResult>(mapper.ConfigurationProvider);
        }

        /// <summary>
        /// Same rows as GetBaseQueryByDocumentationEditAsync, projected to TResult.
        /// </summary>
        public async Task<IQueryable<TResult>> GetProjectedBaseQueryByDocumentationEditAsync<TResult>(Expression<Func<Areas, bool>>? filterExpression = null,
                System.Threading.CancellationToken cancellationToken = default)
        {
            IQueryable<Areas> baseQuery = await GetBaseQueryByDocumentationEditAsync(filterExpression, cancellationToken);
            return baseQuery.ProjectTo<TResult>(mapper.ConfigurationProvider);
        }

        /// <summary>
        /// Applies the visibility filter, so the result holds only areas the current user may see.
        /// </summary>
        public Task<IQueryable<Areas>> GetBaseQueryAsync(Expression<Func<Areas, bool>>? filterExpression = null,
            System.Threading.CancellationToken cancellationToken = default)
        {
            return GetBaseQueryAsync((query, globalPermissions) => query.FilterByVisibility(customRepositoryContext, currentUserService, globalPermissions), filterExpression, cancellationToken);
        }

        /// <summary>
        /// Skips every permission check and only applies the caller's filter before projecting.
        /// </summary>
        public IQueryable<TResult> GetBaseQueryWithoutPermissions<TResult>(Expression<Func<Areas, bool>>? filterExpression = null)
        {
            var baseQuery = GetQuery(filterExpression);
            return baseQuery.ProjectTo<TResult>(mapper.ConfigurationProvider);
        }

        public IQueryable<Areas> GetBaseQueryWithoutPermissions(Expression<Func<Areas, bool>>? filterExpression = null)
        {
            return GetQuery(filterExpression);
        }

        /// <summary>
        /// Shared starting point for every public query; a null filter returns all areas.
        /// </summary>
        private IQueryable<Areas> GetQuery(Expression<Func<Areas, bool>>? filterExpression = null)
        {
            IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Areas> baseQuery = customRepositoryContext.Areas;
            if (filterExpression is not null)
            {
                baseQuery = baseQuery.Where(filterExpression);
            }

            return baseQuery;
        }

        /// <summary>
        /// Each permission variant passes its own filter as a delegate. This keeps the order fixed:
        /// first the caller's filter, then the permission lookup, then the permission filter.
        /// </summary>
        private async Task<IQueryable<Areas>> GetBaseQueryAsync(Func<IQueryable<Areas>, IPermissionsFull, IQueryable<Areas>> permissionFilterProvider,
            Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Areas, bool>>? filterExpression = null,
            System.Threading.CancellationToken cancellationToken = default)
        {
            var baseQuery = GetQuery(filterExpression);
            // This lookup is the only awaited step, which is why the public permission methods are
            // asynchronous.
            IPermissionsFull globalPermissions = await globalPermissionsRepository
                .GetByCurrentUserAsync(cancellationToken);
            return permissionFilterProvider(baseQuery, globalPermissions);
        }

        /// <summary>
        /// Uses the documentation-edit filter in place of the visibility filter, so it can return a
        /// different set of areas than GetBaseQueryAsync.
        /// </summary>
        public async Task<IQueryable<Areas>> GetBaseQueryByDocumentationEditAsync(Expression<Func<Areas, bool>>? filterExpression = null,
            System.Threading.CancellationToken cancellationToken = default)
        {
            return await GetBaseQueryAsync((query, globalPermissions) => query.FilterByDocumentationEdit(customRepositoryContext, currentUserService, globalPermissions),
                filterExpression, cancellationToken);
        }
    }
}
