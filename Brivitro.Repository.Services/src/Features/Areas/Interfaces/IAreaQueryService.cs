/*
 * Declares read operations on areas: fetching one area, optionally scoped by domain type, through
 * a caller-supplied projection; fetching an area or an area link through the WithTracking methods;
 * checking nested areas for linked objects; and loading diagram tables, linked table ids and ERD
 * data for an area.
 */
using System.Linq.Expressions;
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.Areas.Interfaces;

public interface IAreaQueryService
{
    /// <summary>
    /// The projection is an expression tree, so a LINQ provider such as Entity Framework can
    /// translate it into the selected columns.
    /// </summary>
    Task<EntityFrameworkModel.Models.Areas> GetArea(DomainTypeEnum domainType, int areaId, Expression<Func<EntityFrameworkModel.Models.Areas, EntityFrameworkModel.Models.Areas>> projection, CancellationToken ct = default);
    Task<EntityFrameworkModel.Models.Areas> GetArea(int areaId, Expression<Func<EntityFrameworkModel.Models.Areas, EntityFrameworkModel.Models.Areas>> projection, CancellationToken ct = default);
    Task<EntityFrameworkModel.Models.Areas> GetAreaWithTracking(int areaId);
    Task<AreaLinks> GetAreaLinkWithTracking(int areaId, DomainTypeEnum domainType, int objectId, SharedObjectTypeEnum.ObjectType objectType);
    Task<bool> HasAnyLinkedObjectsInNestedAreas(int areaId, DomainTypeEnum domainType, CancellationToken ct);
    Task<List<Tables>> GetAreaDiagram(int areaId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct);
    Task<List<int>> GetLinkedTables(int areaId, CancellationToken ct);
    Task<EntityFrameworkModel.Models.Areas> GetAreaERDData(int areaId, CancellationToken ct = default);
}
