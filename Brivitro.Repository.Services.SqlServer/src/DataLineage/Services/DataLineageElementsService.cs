/*
 * Builds and runs one database query for the columns and parameters that take part in a set of
 * data column flows. The flows' inflow and outflow objects are gathered once and deduplicated. For
 * each element type that any flow names on either side, a query is built over columns or
 * parameters, keeping those owned by one of those objects. The two queries are joined with
 * ConcatQuery and materialised in one call, with parent data requested.
 */
using Brivitro.Persistence.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.Services.Features.DataLineage.Interfaces;
using Brivitro.Repository.Services.Features.LinkedAssets.Interfaces;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.Services;
using Parameters = Brivitro.Repository.EntityFrameworkModel.Models.Parameters;

public class DataLineageElementsService(IBaseAssetQueryService baseAssetQueryService) : IDataLineageElementsService
{
    public async Task<IList<BaseAssetQueryModel>> GetElements(List<DataColumnsFlows> elementFlows, CancellationToken ct)
    {
        // An empty flow list returns an empty list at once, so no query is built or sent.
        if (!elementFlows.Any())
        {
            return [];
        }
        IQueryable<BaseAssetQueryModel> query = await GetElementsQuery(elementFlows);

        return await query.ToListAsync(ct);
    }

    private async Task<IQueryable<BaseAssetQueryModel>> GetElementsQuery(IEnumerable<DataColumnsFlows> elementFlows)
    {
        IList<ObjectIdWithType> flowObjects = GetFlowObjects(elementFlows);

        // Each sub-query is built only when some flow names that element type as its inflow or
        // outflow column type; otherwise it stays null.
        IQueryable<BaseAssetQueryModel> columnsQuery = HasElementIds(elementFlows, ObjectType.Column) ? await GetColumnsQuery(flowObjects) : null;
        IQueryable<BaseAssetQueryModel> parametersQuery = HasElementIds(elementFlows, ObjectType.Parameter) ? GetParametersQuery(flowObjects) : null;

        return columnsQuery
            .ConcatQuery(parametersQuery);
    }

    private async Task<IQueryable<BaseAssetQueryModel>> GetColumnsQuery(IList<ObjectIdWithType> flowObjects)
    {
        var tableContextIds = flowObjects.GetObjectIds(SharedObjectTypeEnum.IsTableLikeObject);
        var reportContextIds = flowObjects.GetObjectIds(SharedObjectTypeEnum.IsReportLikeObject);

        // With no table-like or report-like endpoint, no column can match, so null is returned
        // instead of a query.
        if (!tableContextIds.Any() && !reportContextIds.Any())
        {
            return null;
        }

        // A column matches through its TableId or its ReportId. For example, with table ids [5]
        // and no report ids, a column with TableId 5 matches, while a column that has only a
        // ReportId never does.
        Expression<Func<Columns, bool>> columnsFilter = c => tableContextIds.Any() && c.TableId != null && tableContextIds.Contains(c.TableId.Value) ||
                                                             reportContextIds.Any() && c.ReportId != null && reportContextIds.Contains(c.ReportId.Value);

        return await baseAssetQueryService.GetColumns(columnsFilter, options =>
        {
            options.GetParent = true;
        });
    }

    private IQueryable<BaseAssetQueryModel> GetParametersQuery(IList<ObjectIdWithType> flowObjects)
    {
        var reportContextIds = flowObjects.GetObjectIds(SharedObjectTypeEnum.IsReportLikeObject);
        var procedureContextIds = flowObjects.GetObjectIds(SharedObjectTypeEnum.IsProcedureLikeObject);

        // Parameters can belong to procedure-like or report-like objects, so those are the only
        // endpoint kinds checked here.
        if (!procedureContextIds.Any() && !reportContextIds.Any())
        {
            return null;
        }

        Expression<Func<Parameters, bool>> parametersFilter = p => procedureContextIds.Any() && p.ProcedureId != null && procedureContextIds.Contains(p.ProcedureId.Value) ||
                                                                   reportContextIds.Any() && p.ReportId != null && reportContextIds.Contains(p.ReportId.Value);

        return baseAssetQueryService.GeParameters(parametersFilter, options =>
        {
            options.GetParent = true;
        });
    }

    private static bool HasElementIds(IEnumerable<DataColumnsFlows> elementFlows, ObjectType objectType)
    {
        var objectTypeString = TypeToString(objectType);
        // The type is compared as a string against both sides of each flow, and one match on
        // either side is enough.
        var elementIds = elementFlows.Where(dfc => dfc.InflowColumnType == objectTypeString).Select(dfc => dfc.InflowColumnId)
            .Concat(elementFlows.Where(dfc => dfc.OutflowColumnType == objectTypeString).Select(x => x.OutflowColumnId)).Distinct();
        return elementIds.Any();
    }

    private IList<ObjectIdWithType> GetFlowObjects(IEnumerable<DataColumnsFlows> elementFlows)
    {
        // A flow with a null inflow or outflow adds only its other endpoint.
        var inflows = elementFlows.Where(elementFlow => elementFlow.Inflow != null).Select(elementFlow => new ObjectIdWithType(elementFlow.Inflow.ObjectId, elementFlow.Inflow.ObjectType));
        var outflows = elementFlows.Where(elementFlow => elementFlow.Outflow != null).Select(elementFlow => new ObjectIdWithType(elementFlow.Outflow.ObjectId, elementFlow.Outflow.ObjectType));

        // Endpoints are deduplicated on the id and type pair, so (7, Table) seen as both inflow
        // and outflow is kept once, while the same id with a different type stays separate.
        return inflows.Concat(outflows)
              .GroupBy(flow => new { flow.ObjectId, flow.ObjectType })
              .Select(group => group.First())
              .ToList();
    }
}
