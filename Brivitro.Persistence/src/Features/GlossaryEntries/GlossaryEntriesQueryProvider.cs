/*
 * Builds deferred Entity Framework queries over the GlossaryTerms set, with optional AutoMapper
 * projection to any result type. Every path starts from GetQuery, which narrows the set with the
 * caller's optional filter expression. The permission-aware paths then load the current user's
 * global permissions and pass the query through one of two extension filters, FilterByVisibility
 * or FilterByDocumentationEdit, each given the context, the current-user service and those
 * permissions. The WithoutPermissions paths skip the permission lookup and the extension filter
 * entirely. The returned queries are not run here; callers enumerate them.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.GlossaryEntries;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Persistence.Features.GlossaryEntries
{
	internal class GlossaryEntriesQueryProvider : IGlossaryEntriesQueryProvider, IQueryProvider<GlossaryTerms>
	{
		private readonly CustomRepositoryContext customRepositoryContext;
		private readonly IMapper mapper;
		private readonly IBaseCurrentUserService currentUserService;
		private readonly IGlobalPermissionsRepository globalPermissionsRepository;

		public GlossaryEntriesQueryProvider(
			CustomRepositoryContext customRepositoryContext,
			IMapper mapper,
			IBaseCurrentUserService currentUserService,
			IGlobalPermissionsRepository globalPermissionsRepository)
		{
			this.customRepositoryContext = customRepositoryContext;
			this.mapper = mapper;
			this.currentUserService = currentUserService;
			this.globalPermissionsRepository = globalPermissionsRepository;
		}

		/// <summary>
		/// Awaits the visibility-filtered query and only then projects it. As a result the caller's
		/// filter and the permission filter are both written against GlossaryTerms, and AutoMapper
		/// needs a map from GlossaryTerms to TResult.
		/// </summary>
		public async Task<IQueryable<TResult>> GetProjectedBaseQueryAsync<TResult>(Expression<Func<GlossaryTerms, bool>> filterExpression = null, CancellationToken cancellationToken = default)
		{
			return (await GetBaseQueryAsync(filterExpression, cancellationToken)).ProjectTo<TResult>(mapper.ConfigurationProvider);
		}

		/// <summary>
		/// This works like GetProjectedBaseQueryAsync, but the query is filtered by
		/// documentation-edit rules instead of visibility.
		/// </summary>
		public async Task<IQueryable<TResult>> GetProjectedBaseQueryByDocumentationEditAsync<TResult>(Expression<Func<GlossaryTerms, bool>> filterExpression = null, CancellationToken cancellationToken = default)
		{
			return (await GetBaseQueryByDocumentationEditAsync(filterExpression, cancellationToken)).ProjectTo<TResult>(mapper.ConfigurationProvider);
		}

		/// <summary>
		/// Passes the visibility filter as a delegate to the private overload. That overload
		/// supplies the permissions, so the lambda never fetches them itself.
		/// </summary>
		public Task<IQueryable<GlossaryTerms>> GetBaseQueryAsync(Expression<Func<GlossaryTerms, bool>> filterExpression = null, CancellationToken cancellationToken = default)
		{
			return GetBaseQueryAsync((query, globalPermissions)
				=> query.FilterByVisibility(
					customRepositoryContext,
					currentUserService,
					globalPermissions), filterExpression, cancellationToken);
		}

		/// <summary>
		/// This is synchronous because it never loads permissions. The result is narrowed only by
		/// filterExpression, so a null filter yields every glossary term.
		/// </summary>
		public IQueryable<TResult> GetBaseQueryWithoutPermissions<TResult>(Expression<Func<GlossaryTerms, bool>> filterExpression = null)
		{
			return GetQuery(filterExpression).ProjectTo<TResult>(mapper.ConfigurationProvider);
		}

		public IQueryable<GlossaryTerms> GetBaseQueryWithoutPermissions(Expression<Func<GlossaryTerms, bool>> filterExpression = null)
		{
			return GetQuery(filterExpression);
		}

		/// <summary>
		/// Shared starting point for every query in this class. A null filter adds no Where clause,
		/// so the whole set comes back. Nothing runs against the database here.
		/// </summary>
		private IQueryable<GlossaryTerms> GetQuery(
			Expression<Func<GlossaryTerms, bool>> filterExpression = null)
		{
			var query = customRepositoryContext.GlossaryTerms.AsQueryable();

			if (filterExpression != null)
			{
				query = query.Where(filterExpression);
			}

			return query;
		}

		/// <summary>
		/// The steps run in this order: build the filtered base query, await the current user's
		/// global permissions, then hand both to the supplied delegate. The delegate decides which
		/// permission rule is added on top of the caller's filter.
		/// </summary>
		private async Task<IQueryable<GlossaryTerms>> GetBaseQueryAsync(
			Func<IQueryable<GlossaryTerms>, IPermissionsFull, IQueryable<GlossaryTerms>> permissionFilterProvider,
			Expression<Func<GlossaryTerms,
			bool>> filterExpression = null,
			CancellationToken cancellationToken = default)
		{
			var baseQuery = GetQuery(filterExpression);

			var globalPermissions = await globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

			return permissionFilterProvider(baseQuery, globalPermissions);
		}

		/// <summary>
		/// This reuses the private overload with FilterByDocumentationEdit in place of
		/// FilterByVisibility. The caller's filter still goes first in the same way.
		/// </summary>
		public async Task<IQueryable<GlossaryTerms>> GetBaseQueryByDocumentationEditAsync(Expression<Func<GlossaryTerms, bool>> filterExpression = null, CancellationToken cancellationToken = default)
		{
			return await GetBaseQueryAsync((query, globalPermissions)
				=> query.FilterByDocumentationEdit(
					customRepositoryContext,
					currentUserService,
					globalPermissions), filterExpression, cancellationToken);
		}
	}
}
