/*
 * Narrows a set of term ids to those that exist and whose documentation the current user may edit,
 * after loading the user's global permissions for that check.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.Settings;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services.Validation;

public class TermValidationService : BaseService, ITermValidationService
{
    private readonly ICurrentUserService currentUserService;
    private readonly IUnitOfWork unitOfWork;

    public TermValidationService(
        RepositoryDbContext repositoryContext,
        ICurrentUserService currentUserService,
        IUnitOfWork unitOfWork)
        : base(repositoryContext)
    {
        this.currentUserService = currentUserService;
        this.unitOfWork = unitOfWork;
    }

    /// <summary>
    /// Ids that are missing or not editable are absent from the result, so callers find failures by
    /// comparing it with the input. The filter is a Contains over the table, so duplicate input ids
    /// do not repeat rows, and an empty input gives an empty list.
    /// </summary>
    public async Task<List<int>> Exists(IEnumerable<int> ids, CancellationToken cancellationToken = default)
    {
        IPermissionsFull permissions =
            await unitOfWork.GlobalPermissionsRepository
                .GetByCurrentUserAsync(cancellationToken);

        return await RepositoryContext.GlossaryTerms
                   .AsNoTracking()
                   .Where(x => ids.Contains(x.TermId))
                   .FilterByDocumentationEdit(RepositoryContext, currentUserService, permissions)
                   .Select(x => x.TermId)
                   .ToListAsync(cancellationToken);
    }
}
