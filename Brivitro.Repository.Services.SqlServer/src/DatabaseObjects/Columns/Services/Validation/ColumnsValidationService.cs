/*
 * Narrows a set of column ids to those that exist and whose documentation the current user may
 * edit. It first loads the current user's global permissions through the unit of work. It then
 * builds one untracked query filtered by id and by FilterByDocumentationEdit, and returns the ids
 * that remain.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Interfaces;
using Brivitro.Repository.Services.Interfaces.Validation;
using Brivitro.Repository.Services.Settings;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Columns.Services.Validation
{
    public class ColumnsValidationService : IColumnsValidationService
    {
        private readonly RepositoryDbContext repositoryContext;
        private readonly ICurrentUserService currentUserService;
        private readonly IUnitOfWork unitOfWork;

        public ColumnsValidationService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService, IUnitOfWork unitOfWork)
        {
            this.repositoryContext = repositoryContext;
            this.currentUserService = currentUserService;
            this.unitOfWork = unitOfWork;
        }

        public async Task<List<int>> Exists(IEnumerable<int> ids, CancellationToken cancellationToken = default)
        {
            var globalPermissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);
            
            // Contains over the id list becomes a SQL IN clause. Ids that are missing or not
            // editable are dropped, and duplicates in the input do not repeat in the output, so
            // the result may be shorter than the input and its order is not tied to the input.
            return await repositoryContext.Columns
                .AsNoTracking()
                .Where(x => ids.Contains(x.ColumnId))
                .FilterByDocumentationEdit(repositoryContext, currentUserService, globalPermissions)
                .Select(x => x.ColumnId)
                .ToListAsync(cancellationToken);
        }
    }
}
