using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.ReportingObjects.Services.Queries;
using BaseDatabaseObject = Brivitro.Repository.EntityFrameworkModel.Customization.BaseDatabaseObject;
using Reports = Brivitro.Repository.EntityFrameworkModel.Models.Reports;

/// <summary>
/// Reads reports (and the other objects stored in the reports table). The page, overview and
/// description reads keep to what the current user may view; a report of another type, or one the
/// user may not view, reads as null.
/// </summary>
public class ReportsQueryService : BaseService, IReportsQueryService
{
    private readonly ICurrentUserService currentUserService;

    public ReportsQueryService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService) : base(repositoryContext)
    {
        this.currentUserService = currentUserService;
    }

    /// <summary>
    /// The report row by id alone, for its custom field values.
    /// </summary>
    public async Task<BaseDatabaseObject> GetObjectById(int id)
    {
        return await RepositoryContext.Reports.FirstOrDefaultAsync(x => x.ReportId == id);
    }

    public Task<Reports> GetPageData(int objectID, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default)
    {
        return GetVisibleReports(objectType)
            .Include(x => x.Database)
            .FirstOrDefaultAsync(x => x.ReportId == objectID, ct);
    }

    public Task<Reports> GetOverviewData(int reportId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default)
    {
        return GetVisibleReports(objectType)
            .Include(x => x.Database)
            .FirstOrDefaultAsync(x => x.ReportId == reportId, ct);
    }

    public Task<Reports> GetDescription(int objectId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default)
    {
        return GetVisibleReports(objectType)
            .Where(x => x.ReportId == objectId)
            .Select(x => new Reports { ReportId = x.ReportId, Description = x.Description, DescriptionPlain = x.DescriptionPlain })
            .FirstOrDefaultAsync(ct);
    }

    private IQueryable<Reports> GetVisibleReports(SharedObjectTypeEnum.ObjectType objectType)
    {
        var typeString = SharedObjectTypeEnum.TypeToString(objectType);
        return RepositoryContext.Reports.AsNoTracking()
            .Where(x => x.ObjectType == typeString)
            .FilterByDocumentationView(RepositoryContext, currentUserService);
    }
}
