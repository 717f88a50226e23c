/*
 * Builds menu tree nodes for the reports of one database, narrowed by the request filters and by
 * the current user's global permissions. Both queries start from the reports of the given
 * database, apply the filters, keep reports the user may view, and keep only editable reports when
 * asked. One query counts reports per object type. The other returns one page of reports of a
 * single type, sorted by display name, and converts them to menu DTOs.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.SqlServer.Extensions;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Repository.Services.Features.Menus.Enums;
using Brivitro.Repository.Services.Features.Menus.Extensions;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Menus.DataDictionary.Services;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Settings;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Reporting.Services;
public class ReportEntitiesService : BaseTreeNodeService, IDynamicNodesService
{
    /// <summary>
    /// Passed to the view and edit permission filters so they can test the current user.
    /// </summary>
    private readonly ICurrentUserService currentUserService;
    /// <summary>
    /// Supplies the global permissions repository, which is read once per query for the current
    /// user.
    /// </summary>
    private readonly IUnitOfWork unitOfWork;
    public ReportEntitiesService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService, IUnitOfWork unitOfWork)
        : base(repositoryContext)
    {
        this.currentUserService = currentUserService;
        this.unitOfWork = unitOfWork;
    }
    public async Task<IEnumerable<MenuNodeDTO>> GetObjectNodes(OffsetLimitFilterParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> localLimitAndOffset, int databaseId, SharedObjectTypeEnum.ObjectType objectType, bool filterByEditPermission, CancellationToken ct = default)
    {
        List<MenuNodeDTO> result = new List<MenuNodeDTO>();

        // A zero or negative limit returns an empty list without querying the database.
        if (localLimitAndOffset.Limit > 0)
        {
            IEnumerable<MenuNodeDTO> NewObjects = await GetChildrenObjects(databaseId, localLimitAndOffset, objectType, filterByEditPermission, ct);
            result.AddRange(NewObjects);
        }

        return result;
    }

    /// <summary>
    /// Counts the visible reports in a database per object type, using the same filter and
    /// permission steps as the child-node query.
    /// </summary>
    protected override async Task<Dictionary<string, int>> GetObjectTypesData(int databaseId, OffsetLimitFilterParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> parameters, bool filterByEditPermission, CancellationToken ct)
    {
        var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);
        var query = RepositoryContext.Reports
            .Where(x => x.DatabaseId == databaseId)
            .QueryFilters(parameters.Filter)
            .FilterByDocumentationView(RepositoryContext, currentUserService, permissions);
        // Edit filtering comes after the view filter, so a report must pass both to be counted.
        if (filterByEditPermission)
            query = query.FilterByDocumentationEdit(RepositoryContext, currentUserService, permissions);

        // Grouping makes each object type key unique, so the dictionary build cannot hit a
        // duplicate key; for example, three visible reports of one type and one of another give
        // two entries with counts 3 and 1.
        return await query
                    .Select(x => new { x.Id, x.ObjectType })
                    .GroupBy(x => x.ObjectType)
                    .Select(x => new { ObjectType = x.Key, Count = x.Count() })
                    .ToDictionaryAsync(x => x.ObjectType, x => x.Count, ct);
    }

    /// <summary>
    /// Returns one page of reports of a single object type in the database, as menu nodes.
    /// </summary>
    private async Task<IEnumerable<MenuNodeDTO>> GetChildrenObjects(int databaseId, OffsetLimitFilterParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> parameters, SharedObjectTypeEnum.ObjectType objectType, bool filterByEditPermission, CancellationToken ct)
    {
        var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);
        var query = RepositoryContext.Reports
            .QueryFilters(parameters.Filter)
            .Where(x => x.ObjectType.Equals(SharedObjectTypeEnum.TypeToString(objectType)) && x.DatabaseId == databaseId)
            .FilterByDocumentationView(RepositoryContext, currentUserService, permissions);
        if (filterByEditPermission)
            query = query.FilterByDocumentationEdit(RepositoryContext, currentUserService, permissions);

        // Sorting comes before LimitAndOffset so that each offset points into a stable order and
        // pages neither overlap nor skip reports.
        return (await query
            .OrderByDisplayName()
            .Select(report => new TreeQueryModel
            {
                DatabaseId = report.DatabaseId,
                ObjectType = report.ObjectType,
                Status = report.Status,
                Source = report.Source,
                Subtype = report.Subtype,
                Id = report.ReportId,
                Name = report.Name,
                Title = report.Title,
                Schema = report.Schema,
                ShowSchema = report.Database.ShowSchema,
                ShowSchemaOverride = report.Database.ShowSchemaOverride,
                DatabaseTitle = report.Database.Title
            })
            .LimitAndOffset(parameters)
            .ToListAsync(ct))
            .SelectDTO();
    }
}
