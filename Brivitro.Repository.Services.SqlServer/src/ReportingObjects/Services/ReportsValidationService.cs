/*
 * Returns the subset of given report ids that exist in the reports table and pass the
 * documentation-edit filter for the current user. The user's global permissions are fetched
 * through the unit of work first, then handed with the context and current user service to that
 * filter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.ReportingObjects.Interfaces;
using Brivitro.Repository.Services.Interfaces.Validation;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.ReportingObjects.Services;

public class ReportsValidationService : BaseService, IReportsValidationService, IObjectValidationService
{
    private readonly ICurrentUserService currentUserService;
    private readonly IUnitOfWork unitOfWork;

    public ReportsValidationService(
        RepositoryDbContext repositoryContext, 
        ICurrentUserService currentUserService,
        IUnitOfWork unitOfWork) : base(repositoryContext)
    {
        this.currentUserService = currentUserService;
        this.unitOfWork = unitOfWork;
    }

    public async Task<List<int>> Exists(IEnumerable<int> ids, CancellationToken cancellationToken = default)
    {
        // Loaded before the query because the filter below takes the result as an argument.
        var globalPermissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

        // Ids that are absent or rejected by the filter are dropped without error, and an empty id
        // list yields an empty result.
        return await RepositoryContext.Reports
            .AsNoTracking()
            .Where(x => ids.Contains(x.ReportId))
            .FilterByDocumentationEdit(RepositoryContext, currentUserService, globalPermissions)
            .Select(x => x.ReportId)
            .ToListAsync(cancellationToken);
    }
}
