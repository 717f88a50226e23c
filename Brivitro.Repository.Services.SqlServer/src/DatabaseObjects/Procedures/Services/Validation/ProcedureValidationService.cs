/*
 * Checks which procedure ids the current user may edit documentation for, combining the user's
 * global permissions with a filter applied inside the database query.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Interfaces.Validation;
using Brivitro.Repository.Services.Settings;
using Brivitro.UserContext.Features.User;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Extensions;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Procedures.Services.Validation
{
    public class ProcedureValidationService : BaseService, IProcedureValidationService
    {
        private readonly ICurrentUserService currentUserService;
        private readonly IUnitOfWork unitOfWork;
        public ProcedureValidationService(
            RepositoryDbContext repositoryContext,
            ICurrentUserService currentUserService,
            IUnitOfWork unitOfWork)
            : base(repositoryContext)
        {
            this.currentUserService = currentUserService;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns the subset of the given ids that exist in Procedures and pass
        /// FilterByDocumentationEdit for the current user. The ids are taken from matching rows,
        /// not from the input, so an empty input gives an empty list, and no order is applied.
        /// Permissions are fetched first because the filter needs them.
        /// </summary>
        public async Task<List<int>> Exists(IEnumerable<int> ids, CancellationToken cancellationToken = default)
        {
            var userPermissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);
            return await RepositoryContext.Procedures
                    .AsNoTracking()
                    .Where(x => ids.Contains(x.ProcedureId))
                    .FilterByDocumentationEdit(RepositoryContext, currentUserService, userPermissions)
                    .Select(x => x.ProcedureId)
                    .ToListAsync(cancellationToken);
        }
    }
}
