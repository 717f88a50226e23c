using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Services.Queries;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Tables.Services.Queries;
using BaseDatabaseObject = Brivitro.Repository.EntityFrameworkModel.Customization.BaseDatabaseObject;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;
using Tables = Brivitro.Repository.EntityFrameworkModel.Models.Tables;

/// <summary>
/// Reads objects stored in the tables table (tables, views, structures ...) that the current user may
/// view. A single object of another type, or one the user may not view, reads as null.
/// </summary>
public class TablesQueryService : BaseService, ITablesQueryService
{
    private readonly ICurrentUserService currentUserService;

    public TablesQueryService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService) : base(repositoryContext)
    {
        this.currentUserService = currentUserService;
    }

    public async Task<BaseDatabaseObject> GetObjectWithDatabaseById(int objectId, CancellationToken ct = default)
    {
        return await GetVisibleTables()
            .Include(x => x.Database)
            .FirstOrDefaultAsync(x => x.TableId == objectId, ct);
    }

    /// <summary>
    /// The objects of one type in one data source, filtered by text and paged by the parameters.
    /// The custom field values come with each row; the definitions are the caller's to apply.
    /// </summary>
    public async Task<IList<Tables>> GetObjectsByDatabaseId(int id, SharedObjectTypeEnum.ObjectType objectType,
        OffsetLimitFilterParameters<TableFiltersEnum.TableFilters> parameters, IEnumerable<CustomFields> definitions,
        CancellationToken ct = default)
    {
        return await Page(GetVisibleTables(objectType).Where(x => x.DatabaseId == id), parameters)
            .ToListAsync(ct);
    }

    public Task<Tables> GetDescription(int objectId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default)
    {
        return GetVisibleTables(objectType)
            .Where(x => x.TableId == objectId)
            .Select(x => new Tables { TableId = x.TableId, Description = x.Description, DescriptionPlain = x.DescriptionPlain })
            .FirstOrDefaultAsync(ct);
    }

    /// <summary>
    /// The objects of one type in one data source for its diagram; the caller loads their columns.
    /// </summary>
    public async Task<IList<Tables>> GetDiagramData(int databaseId, SharedObjectTypeEnum.ObjectType objectType,
        OffsetLimitFilterParameters<TableFiltersEnum.TableFilters> parameters = null, CancellationToken ct = default)
    {
        return await Page(GetVisibleTables(objectType).Where(x => x.DatabaseId == databaseId), parameters)
            .ToListAsync(ct);
    }

    /// <summary>
    /// Every visible object of the data source, whatever its type, with the data source itself.
    /// </summary>
    public async Task<IList<Tables>> GetObjectsWithDatabase(int databaseId, CancellationToken ct = default)
    {
        return await GetVisibleTables()
            .Include(x => x.Database)
            .Where(x => x.DatabaseId == databaseId)
            .OrderBy(x => x.Schema)
            .ThenBy(x => x.Name)
            .ToListAsync(ct);
    }

    /// <summary>
    /// The object with its data source and its profiling statistics.
    /// </summary>
    public Task<Tables> GetOverviewData(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default)
    {
        return GetVisibleTables(objectType)
            .Include(x => x.Database)
            .Include(x => x.TablesStats)
            .FirstOrDefaultAsync(x => x.TableId == id, ct);
    }

    public Task<Tables> GetPageData(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default)
    {
        return GetVisibleTables(objectType)
            .Include(x => x.Database)
            .FirstOrDefaultAsync(x => x.TableId == id, ct);
    }

    private IQueryable<Tables> GetVisibleTables()
    {
        return RepositoryContext.Tables.AsNoTracking()
            .FilterByDocumentationView(RepositoryContext, currentUserService);
    }

    private IQueryable<Tables> GetVisibleTables(SharedObjectTypeEnum.ObjectType objectType)
    {
        var typeString = SharedObjectTypeEnum.TypeToString(objectType);
        return GetVisibleTables().Where(x => x.ObjectType == typeString);
    }

    /// <summary>
    /// The text filter matches the name, the title or the schema; rows come by schema and name, then
    /// offset and limit apply when given.
    /// </summary>
    private static IQueryable<Tables> Page(IQueryable<Tables> query, OffsetLimitFilterParameters<TableFiltersEnum.TableFilters> parameters)
    {
        if (parameters?.Filter != null
            && parameters.Filter.TryGetValue(TableFiltersEnum.TableFilters.Text, out var text)
            && !string.IsNullOrWhiteSpace(text))
        {
            query = query.Where(x => x.Name.Contains(text) || x.Title.Contains(text) || x.Schema.Contains(text));
        }

        query = query.OrderBy(x => x.Schema).ThenBy(x => x.Name);
        if (parameters?.Offset != null)
        {
            query = query.Skip(parameters.Offset.Value);
        }
        if (parameters?.Limit != null)
        {
            query = query.Take(parameters.Limit.Value);
        }

        return query;
    }
}
