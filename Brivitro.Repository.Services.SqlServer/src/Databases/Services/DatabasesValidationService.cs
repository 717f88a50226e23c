/*
 * Given a set of database ids, returns the ones that exist and whose documentation the current
 * user may edit. The result is a single no-tracking query. It filters by the given ids and by edit
 * permission, using the user's global permissions, and projects to DatabaseId.
 */
using Microsoft.EntityFrameworkCore;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Features.Databases.Interfaces;
using Brivitro.Repository.Services.Settings;

namespace Brivitro.Repository.Services.SqlServer.Features.Databases.Services
{
    public class DatabasesValidationService : BaseService, IDatabasesValidationService
    {
        private readonly ICurrentUserService currentUserService;
        private readonly IUnitOfWork unitOfWork;

        public DatabasesValidationService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService, IUnitOfWork unitOfWork) : base(repositoryContext)
        {
            this.currentUserService = currentUserService;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Ids that are missing or not editable simply drop out of the result. A caller can compare
        /// the result with its input to find the rejected ids.
        /// </summary>
        public async Task<List<int>> Exists(IEnumerable<int> ids, CancellationToken cancellationToken = default)
        {
            var globalPermissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);
            return await RepositoryContext.Databases.AsNoTracking()
                .Where(x => ids.Contains(x.DatabaseId))
                .FilterByDocumentationEdit(RepositoryContext, currentUserService, globalPermissions)
                .Select(x => x.DatabaseId)
                .ToListAsync(cancellationToken);
        }
    }
}
