/*
 * Checks a set of table ids against the database and returns those that both exist and may be
 * edited as documentation by the current user. The current user's global permissions are loaded
 * first through the unit of work. They are then passed, together with the context and the user
 * service, to the FilterByDocumentationEdit query extension, which narrows the rows.
 */
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Tables.Services.Validation
{
    public class TablesValidationService : BaseService, ITablesValidationService
    {
        private readonly ICurrentUserService currentUserService;
        private readonly IUnitOfWork unitOfWork;

        public TablesValidationService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService, IUnitOfWork unitOfWork) : base(repositoryContext)
        {
            this.currentUserService = currentUserService;
            this.unitOfWork = unitOfWork;
        }

        public async Task<List<int>> Exists(IEnumerable<int> ids, CancellationToken cancellationToken = default)
        {
            IPermissionsFull currentUserPermissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);
            
            // The query only reads, so change tracking is turned off. Ids with no row or without
            // edit rights are simply absent from the returned list rather than reported, and an
            // empty input gives an empty list.
            return await RepositoryContext.Tables
                .AsNoTracking()
                .Where(x => ids.Contains(x.TableId))
                .FilterByDocumentationEdit(RepositoryContext, currentUserService, currentUserPermissions)
                .Select(x => x.TableId)
                .ToListAsync(cancellationToken);
        }
    }
}
