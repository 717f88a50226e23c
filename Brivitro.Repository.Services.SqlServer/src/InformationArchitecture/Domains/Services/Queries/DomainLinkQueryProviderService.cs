/*
 * Builds read-only queries over domain links for the current user. The caller's filter is applied
 * first, if one is given. The query is then passed, with the user's global permissions, through
 * the FilterByVisibility extension and returned as an IQueryable that callers can keep composing.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.InformationArchitecture.Domains.Interfaces;
using Brivitro.Repository.Services.Settings;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Domains.Services.Queries
{
    public class DomainLinkQueryProviderService : IDomainLinkQueryProviderService
    {
        private readonly RepositoryDbContext repositoryContext;
        private readonly ICurrentUserService currentUserService;
        private readonly IUnitOfWork unitOfWork;

        public DomainLinkQueryProviderService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService, IUnitOfWork unitOfWork)
        {
            this.repositoryContext = repositoryContext;
            this.currentUserService = currentUserService;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// The permissions are awaited up front because the visibility extension takes them as a
        /// value rather than loading them itself; each call repeats this lookup.
        /// </summary>
        public async Task<IQueryable<DomainLinks>> GetBaseDomainLinksQuery(Expression<Func<DomainLinks, bool>> filterExpression, CancellationToken ct = default)
        {
            var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct: ct);

            return GetDomainLinksQuery(filterExpression: filterExpression)
                   .FilterByVisibility(repositoryContext: repositoryContext, currentUserService: currentUserService, permissions: permissions);
        }

        private IQueryable<DomainLinks> GetDomainLinksQuery(Expression<Func<DomainLinks, bool>> filterExpression)
        {
            // AsNoTracking means returned links are not tracked by the context, so edits made to
            // them are not written by a later SaveChanges.
            var query = repositoryContext.DomainLinks.AsNoTracking();

            // A null filter adds no condition, so every link goes on to the visibility step.
            if (filterExpression != null)
            {
                query = query.Where(filterExpression);
            }

            return query;
        }
    }
}
