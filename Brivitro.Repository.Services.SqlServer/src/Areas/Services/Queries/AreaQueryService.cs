using System.Linq.Expressions;
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Areas.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Areas.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Tools;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Areas.Services.Queries;
using Brivitro.Repository.EntityFrameworkModel.Models;

/// <summary>
/// Reads areas, their links, the tables linked to them and their diagram (ERD), in the manner of
/// DomainQueryService. A missing area, or one in a domain of another type, raises the not-found
/// error of CheckingObjects.
/// </summary>
public class AreaQueryService : BaseService, IAreaQueryService
{
    private readonly ICurrentUserService currentUserService;
    private readonly IAreaLinkQueryProviderService areaLinkQueryProviderService;
    private readonly IAreaNestedContainersService areaNestedContainersService;

    public AreaQueryService(
        RepositoryDbContext repositoryContext,
        ICurrentUserService currentUserService,
        IAreaLinkQueryProviderService areaLinkQueryProviderService,
        IAreaNestedContainersService areaNestedContainersService) :
        base(repositoryContext)
    {
        this.currentUserService = currentUserService;
        this.areaLinkQueryProviderService = areaLinkQueryProviderService;
        this.areaNestedContainersService = areaNestedContainersService;
    }

    public async Task<Areas> GetArea(DomainType.DomainTypeEnum domainType, int areaId,
        Expression<Func<Areas, Areas>> projection, CancellationToken ct = default)
    {
        var typeString = DomainType.TypeToString(domainType);
        var area = await RepositoryContext.Areas.AsNoTracking()
            .Where(x => x.AreaId == areaId && x.Domain.Type == typeString)
            .Select(projection)
            .FirstOrDefaultAsync(ct);

        CheckingObjects.CheckIfExists(area);

        return area;
    }

    public async Task<Areas> GetArea(int areaId, Expression<Func<Areas, Areas>> projection, CancellationToken ct = default)
    {
        var area = await RepositoryContext.Areas.AsNoTracking()
            .Where(x => x.AreaId == areaId)
            .Select(projection)
            .FirstOrDefaultAsync(ct);

        CheckingObjects.CheckIfExists(area);

        return area;
    }

    public async Task<Areas> GetAreaWithTracking(int areaId)
    {
        var area = await RepositoryContext.Areas.AsTracking()
            .FirstOrDefaultAsync(x => x.AreaId == areaId);

        CheckingObjects.CheckIfExists(area);

        return area;
    }

    /// <summary>
    /// Tracked, so a change to the returned link is saved with the context; null when the object is not
    /// linked to the area.
    /// </summary>
    public Task<AreaLinks> GetAreaLinkWithTracking(int areaId, DomainType.DomainTypeEnum domainType, int objectId,
        SharedObjectTypeEnum.ObjectType objectType)
    {
        var domainTypeString = DomainType.TypeToString(domainType);
        var objectTypeString = SharedObjectTypeEnum.TypeToString(objectType);
        return RepositoryContext.AreaLinks.AsTracking()
            .FirstOrDefaultAsync(x => x.AreaId == areaId && x.Area.Domain.Type == domainTypeString
                && x.ObjectId == objectId && x.ObjectType == objectTypeString);
    }

    /// <summary>
    /// True when an area below this one (up to three levels down) has a link the user may see.
    /// </summary>
    public async Task<bool> HasAnyLinkedObjectsInNestedAreas(int areaId, DomainType.DomainTypeEnum domainType, CancellationToken ct)
    {
        var nestedAreaIds = await areaNestedContainersService.GetNestedContainerIds(areaId, ct);
        if (nestedAreaIds.Length == 0)
        {
            return false;
        }

        var typeString = DomainType.TypeToString(domainType);
        return await (await areaLinkQueryProviderService.GetBaseAreaLinksQuery(link =>
                nestedAreaIds.Contains(link.AreaId) && link.Area.Domain.Type == typeString, ct))
            .AnyAsync(ct);
    }

    /// <summary>
    /// The visible objects of one type linked to the area, with their columns, for the area diagram.
    /// </summary>
    public Task<List<Tables>> GetAreaDiagram(int areaId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct)
    {
        var typeString = SharedObjectTypeEnum.TypeToString(objectType);
        var linkedIds = RepositoryContext.AreaLinks
            .Where(link => link.AreaId == areaId && link.ObjectType == typeString)
            .Select(link => link.ObjectId);

        return RepositoryContext.Tables.AsNoTracking()
            .Where(table => table.ObjectType == typeString && linkedIds.Contains(table.TableId))
            .FilterByDocumentationView(RepositoryContext, currentUserService)
            .Include(table => table.Columns)
            .OrderBy(table => table.Schema)
            .ThenBy(table => table.Name)
            .AsSplitQuery()
            .ToListAsync(ct);
    }

    /// <summary>
    /// Ids of the objects stored in the tables table that are linked to the area.
    /// </summary>
    public Task<List<int>> GetLinkedTables(int areaId, CancellationToken ct)
    {
        return RepositoryContext.AreaLinks
            .Where(link => link.AreaId == areaId)
            .Join(RepositoryContext.Tables, link => new { Id = link.ObjectId, Type = link.ObjectType },
                table => new { Id = table.TableId, Type = table.ObjectType }, (link, table) => table.TableId)
            .Distinct()
            .ToListAsync(ct);
    }

    /// <summary>
    /// The area with its diagram: nodes with their objects and data sources, the columns shown with
    /// their keys and relationships, the links with both sides of each relationship, and the notes.
    /// </summary>
    public async Task<Areas> GetAreaERDData(int areaId, CancellationToken ct = default)
    {
        var area = await RepositoryContext.Areas.AsNoTracking()
            .Include(x => x.Domain)
            .Include(x => x.ParentArea)
            .Include(x => x.ErdNodes).ThenInclude(x => x.Table).ThenInclude(x => x.Database)
            .Include(x => x.ErdNodesColumns).ThenInclude(x => x.Column).ThenInclude(x => x.UniqueConstraintsColumns).ThenInclude(x => x.UniqueConstraint)
            .Include(x => x.ErdNodesColumns).ThenInclude(x => x.Column).ThenInclude(x => x.TablesRelationsColumnsColumnFk).ThenInclude(x => x.TableRelation)
            .Include(x => x.ErdNodesColumns).ThenInclude(x => x.Column).ThenInclude(x => x.TablesRelationsColumnsColumnPk).ThenInclude(x => x.TableRelation)
            .Include(x => x.ErdLinks).ThenInclude(x => x.Relation).ThenInclude(x => x.FkTable).ThenInclude(x => x.Database)
            .Include(x => x.ErdLinks).ThenInclude(x => x.Relation).ThenInclude(x => x.PkTable).ThenInclude(x => x.Database)
            .Include(x => x.ErdLinks).ThenInclude(x => x.Relation).ThenInclude(x => x.TablesRelationsColumns).ThenInclude(x => x.ColumnFk)
            .Include(x => x.ErdLinks).ThenInclude(x => x.Relation).ThenInclude(x => x.TablesRelationsColumns).ThenInclude(x => x.ColumnPk)
            .Include(x => x.ErdPostIts)
            .AsSplitQuery()
            .FirstOrDefaultAsync(x => x.AreaId == areaId, ct);

        CheckingObjects.CheckIfExists(area);

        return area;
    }
}
