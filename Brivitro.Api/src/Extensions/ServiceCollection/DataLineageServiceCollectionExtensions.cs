/*
 * Registers the data lineage services as scoped, one instance per request. It covers column-level
 * lineage queries for procedures, tables and reports, column lineage processing, object-level
 * lineage, lineage elements, nodes and column flows. AddDataLineage must run before the provider
 * is built.
 */
using Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Interfaces.Query;
using Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Interfaces;
using Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Services;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.DataLineage.ObjectLevel.Services;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Tools;
using Brivitro.Repository.Services.SqlServer.Features.DataLineage.ColumnLevel.Services;
using Microsoft.Extensions.DependencyInjection;
using Brivitro.Repository.Services.Features.DataLineage.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.DataLineage.Services;
using Brivitro.Repository.Services.Features.DataLineage.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Features.DataLineage.Services.Queries;

namespace Brivitro.Api.Extensions.ServiceCollection;

public static class DataLineageServiceCollectionExtensions
{
    public static void AddDataLineage(this IServiceCollection services)
    {
        // The three column lineage query services are registered separately, one each for
        // procedures, tables and reports. A consumer asks for whichever interface it needs, since
        // no shared service type collects them.
        services.AddScoped<IProceduresColumnDataLineageQueryService, ProceduresColumnDataLineageQueryService>();
        services.AddScoped<IColumnDataLineageProcessingService, ColumnDataLineageProcessingService>();
        services.AddScoped<ITablesColumnDataLineageQueryService, TablesColumnDataLineageQueryService>();
        services.AddScoped<IReportsColumnDataLineageQueryService, ReportsColumnDataLineageQueryService>();
        services.AddScoped<IDataLineageService, DataLineageService>();
        services.AddScoped<IColumnDataLineageService, ColumnDataLineageService>();
        // These two classes have no interface, so consumers must ask for the concrete classes
        // DataLineageDiagramDataBuilder and DataLineageLazyDataService by name.
        services.AddScoped<DataLineageDiagramDataBuilder>();
        services.AddScoped<DataLineageLazyDataService>();
        services.AddScoped<IObjectDataLineageService, ObjectDataLineageService>();
        services.AddScoped<IDataLineageElementsService, DataLineageElementsService>();
        services.AddScoped<IDataColumnsFlowsQueryService, DataColumnsFlowsQueryService>();
        services.AddScoped<IDataLineageNodesService, DataLineageNodesService>();
    }
}
