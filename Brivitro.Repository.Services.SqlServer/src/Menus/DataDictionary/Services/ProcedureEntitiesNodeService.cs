/*
 * Builds menu tree nodes for the procedure objects of one database and counts them by object type.
 * Both query paths start from the repository's procedures and restrict them to the given database.
 * They apply the caller's data dictionary filters, then keep only what the current user may view,
 * or edit when filterByEditPermission is set, using global permissions loaded for the current
 * user. GetObjectNodes hands off to the private GetProcedures, which sorts by display name, adds
 * fields from each row's database, pages the rows and maps them to node DTOs; GetObjectTypesData
 * returns per-type counts.
 */
#nullable enable
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Extensions;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject.Extensions;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Enums;
using Brivitro.Repository.Services.Features.Menus.Extensions;
using Brivitro.Repository.Services.Features.Menus.Interfaces;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.DataDictionary.Services;

public class ProcedureEntitiesNodeService : BaseTreeNodeService, IDynamicNodesService
{
    private readonly ICurrentUserService currentUserService;
    private readonly IUnitOfWork unitOfWork;

    public ProcedureEntitiesNodeService(RepositoryDbContext repositoryContext,
        ICurrentUserService currentUserService,
        IUnitOfWork unitOfWork) : base(repositoryContext)
    {
        this.currentUserService = currentUserService;
        this.unitOfWork = unitOfWork;
    }

    public async Task<IEnumerable<MenuNodeDTO>> GetObjectNodes(
        OffsetLimitFilterParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> localLimitAndOffset,
        int databaseId,
        SharedObjectTypeEnum.ObjectType objectType,
        bool filterByEditPermission,
        CancellationToken ct = default)
    {
        List<MenuNodeDTO> result = new List<MenuNodeDTO>();
        // A limit of zero or less returns an empty list without loading permissions or querying
        // the database.
        if (localLimitAndOffset.Limit > 0)
        {
            IEnumerable<MenuNodeDTO> procedures = await GetProcedures(
                databaseId,
                localLimitAndOffset,
                objectType,
                filterByEditPermission,
                ct);
            result.AddRange(procedures);
        }

        return result;
    }

    /// <summary>
    /// Counts the visible procedures per stored object type string, across all types rather than
    /// just one. For example, three rows of one type and one of another give a dictionary of two
    /// entries, with counts 3 and 1.
    /// </summary>
    protected override async Task<Dictionary<string, int>> GetObjectTypesData(
        int databaseId,
        OffsetLimitFilterParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> parameters,
        bool filterByEditPermission,
        CancellationToken ct)
    {
        var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);
        var query = RepositoryContext.Procedures
            .Where(x => x.DatabaseId == databaseId)
            .QueryFilters(parameters.Filter);

        // The edit filter is used only when the caller asks for editable nodes; otherwise the view
        // filter applies.
        query = filterByEditPermission
            ? query.FilterByDocumentationEdit(RepositoryContext, currentUserService, permissions)
            : query.FilterByDocumentationView(RepositoryContext, currentUserService, permissions);

        // Grouping and counting are part of the query, so only one row per object type comes back.
        return await query.Select(x => new { x.Id, x.ObjectType })
            .GroupBy(x => x.ObjectType)
            .Select(x => new { ObjectType = x.Key, Count = x.Count() })
            .ToDictionaryAsync(x => x.ObjectType, x => x.Count, ct);
    }

    private async Task<IEnumerable<MenuNodeDTO>> GetProcedures(
        int databaseId,
        OffsetLimitFilterParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> parameters,
        SharedObjectTypeEnum.ObjectType objectType,
        bool filterByEditPermission,
        CancellationToken ct)
    {
        var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);
        // The object type is stored as text, so the enum is converted with TypeToString before the
        // comparison.
        var procedures = RepositoryContext.Procedures.QueryFilters(parameters.Filter)
            .Where(x => x.ObjectType.Equals(SharedObjectTypeEnum.TypeToString(objectType)) && x.DatabaseId == databaseId);

        procedures = filterByEditPermission
            ? procedures.FilterByDocumentationEdit(RepositoryContext, currentUserService, permissions)
            : procedures.FilterByDocumentationView(RepositoryContext, currentUserService, permissions);

        // Sorting comes before paging so that the offset and limit slice the list in display-name
        // order.
        procedures = procedures.OrderByDisplayName();

        // The schema display settings and the title are read from the owning database through its
        // navigation, and Id is filled from ProcedureId.
        var fullQuery = procedures.Select(procedure => new EntityFrameworkModel.QueryMappings.TreeQueryModel
            {
                DatabaseId = procedure.DatabaseId,
                ObjectType = procedure.ObjectType,
                Status = procedure.Status,
                Source = procedure.Source,
                Subtype = procedure.Subtype,
                Id = procedure.ProcedureId,
                Name = procedure.Name,
                Title = procedure.Title,
                Schema = procedure.Schema,
                ShowSchema = procedure.Database.ShowSchema,
                ShowSchemaOverride = procedure.Database.ShowSchemaOverride,
                DatabaseTitle = procedure.Database.Title
            });

        // The query runs only here; SelectDTO then maps the loaded rows in memory.
        var resultQuery = await fullQuery.LimitAndOffset(parameters).ToListAsync(ct);

        return resultQuery.SelectDTO();
    }
}
