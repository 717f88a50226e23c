/*
 * Builds read-only domain queries for the current user in three variants. Each public method loads
 * the current user's global permissions, builds the same base query through GetDomainsQuery, and
 * then differs only in the permission extension it applies: FilterByVisibility,
 * FilterWithAnyNestedAreaByVisibility or FilterByDocumentationEdit. The result is returned as an
 * IQueryable that callers can extend further.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.InformationArchitecture.Interfaces;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Settings;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Domains.Services.Queries
{
    using Domains = Brivitro.Repository.EntityFrameworkModel.Models.Domains;

    public class DomainQueryProvider : IDomainQueryProviderService
    {
        private readonly RepositoryDbContext repositoryContext;
        private readonly ICurrentUserService currentUserService;
        private readonly IUnitOfWork unitOfWork;

        public DomainQueryProvider(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService, IUnitOfWork unitOfWork)
        {
            this.repositoryContext = repositoryContext;
            this.currentUserService = currentUserService;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Plain visibility variant: the caller's filter narrows the domains first, then
        /// FilterByVisibility receives the context, user service and permissions.
        /// </summary>
        public async Task<IQueryable<Domains>> GetBaseDomainsQuery(Expression<Func<Domains, bool>> filterExpression, CancellationToken ct = default)
        {
            var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct: ct);

            return GetDomainsQuery(filterExpression: filterExpression)
                   .FilterByVisibility(repositoryContext: repositoryContext, currentUserService: currentUserService, permissions: permissions);
        }

        /// <summary>
        /// Same base query and permission lookup as GetBaseDomainsQuery, with
        /// FilterWithAnyNestedAreaByVisibility applied in place of FilterByVisibility.
        /// </summary>
        public async Task<IQueryable<Domains>> GetBaseDomainsFilterWithAnyNestedAreaQuery(Expression<Func<Domains, bool>> filterExpression, CancellationToken ct = default)
        {
            var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct: ct);

            return GetDomainsQuery(filterExpression: filterExpression)
                   .FilterWithAnyNestedAreaByVisibility(repositoryContext: repositoryContext, currentUserService: currentUserService, permissions: permissions);
        }

        /// <summary>
        /// Applies FilterByDocumentationEdit to the same filtered base query, so this variant is
        /// the one to use when the result set must follow the edit extension's rules rather than
        /// the visibility ones.
        /// </summary>
        public async Task<IQueryable<Domains>> GetBaseEditableDomainsQuery(Expression<Func<Domains, bool>> filterExpression, CancellationToken ct = default)
        {
            var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct: ct);

            return GetDomainsQuery(filterExpression: filterExpression)
                   .FilterByDocumentationEdit(repositoryContext: repositoryContext, currentUserService: currentUserService, permissions: permissions);
        }

        private IQueryable<Domains> GetDomainsQuery(Expression<Func<Domains, bool>> filterExpression)
        {
            // AsNoTracking keeps returned domains out of the change tracker, so these queries
            // cannot be used to load entities for update through this context.
            var query = repositoryContext.Domains.AsNoTracking();

            // When the filter is null, the permission extension receives all domains.
            if (filterExpression != null)
            {
                query = query.Where(filterExpression);
            }

            return query;
        }
    }
}
