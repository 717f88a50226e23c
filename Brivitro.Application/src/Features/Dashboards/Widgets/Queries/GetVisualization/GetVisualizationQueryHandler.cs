/*
 * Answers a visualization request by loading the widget, checking its SQL data set source,
 * expanding macros, dynamic fields and parameter values into that source, running it, and packing
 * the result into a response. Handle runs each step in order and returns a failure at the first
 * check that does not pass. A widget whose data set is absent or has no source skips the SQL steps
 * and gets a response with only id, title and type. One response builder lives for as long as the
 * handler instance and is shared by both response paths.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Dashboards.Tools;
using Brivitro.Application.Features.Dashboards.Widgets.Queries.GetVisualization.Models;
using Brivitro.Application.Features.Widgets.Queries.GetVisualization.Models;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Widgets;
using Brivitro.Persistence.Features.Widgets.Models;
using Brivitro.Persistence.Features.Widgets.Tools;
using Brivitro.Shared.Tools;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Features.Dashboards.Widgets.Errors;
using Microsoft.Data.SqlClient;

namespace Brivitro.Application.Features.Dashboards.Widgets.Queries.GetVisualization;

internal sealed class GetVisualizationQueryHandler : IQueryRequestHandler<GetVisualizationQuery, VisualizationResponse>
{
    private IUnitOfWork unitOfWork;
    private IWidgetConfigurationService widgetConfigurationService;
    private ISessionParametersHandler sessionParametersHandler;
    private IDashboardsDynamicFieldsService dashboardsDynamicFieldsService;
    /// <summary>
    /// Created in the constructor rather than injected, so each handler instance holds its own
    /// builder.
    /// </summary>
    private readonly VisualizationResponseBuilder visualizationResponseBuilder;
    
    public GetVisualizationQueryHandler(IUnitOfWork unitOfWork, IWidgetConfigurationService widgetConfigurationService, ISessionParametersHandler sessionParametersHandler, IDashboardsDynamicFieldsService dashboardsDynamicFieldsService)
    {
        this.unitOfWork = unitOfWork;
        this.widgetConfigurationService = widgetConfigurationService;
        this.sessionParametersHandler = sessionParametersHandler;
        this.dashboardsDynamicFieldsService = dashboardsDynamicFieldsService;

        visualizationResponseBuilder = new VisualizationResponseBuilder();
    }

    public async Task<Result<VisualizationResponse>> Handle(GetVisualizationQuery request, CancellationToken cancellationToken)
    {
        // Loads the widget with false as the second argument, unlike the authorizer, which passes
        // the request's refresh flag.
        var visualizationQueryMapping = await unitOfWork.VisualizationsRepository.GetByIdAsync(request.Id, false, cancellationToken);

        if (visualizationQueryMapping == null)
        {
            return Result<VisualizationResponse>.Failure(ApplicationError.notFound);
        }

        // Checked before the SQL checks, so those checks and the substitution steps below can read
        // DataSet.Source without meeting a null data set or an empty source.
        if (IsDataSetEmpty(visualizationQueryMapping))
        {
            return BuildEmptyDataSetVisualizationResponse(visualizationQueryMapping);
        }
        
        // The source is checked before any substitution, so macros, dynamic fields and parameter
        // values added later are not part of this check.
        if(!PlainSqlValidator.IsSelectSafe(visualizationQueryMapping.DataSet.Source))
        {
            return Result<VisualizationResponse>.Failure(WidgetError.invalidDataSetSource);
        }
        
        // The check is made against the database name reported by the unit of work, so what counts
        // as cross-database depends on the current connection.
        if(PlainSqlValidator.IsSelectCrossDatabase(visualizationQueryMapping.DataSet.Source, unitOfWork.DatabaseInfoRepository.GetDatabaseName()))
        {
            return Result<VisualizationResponse>.Failure(WidgetError.crossDatabaseQuery);
        }

        string sqlSource = visualizationQueryMapping.DataSet.Source;
        // Decided from the request and the data set definition before defaults and session values
        // are appended, so those additions do not change the decision.
        bool forceRefreshCache = IsRefreshRequired(request, visualizationQueryMapping.DataSet);
        var inputParameters = await GetInputParameters(request, visualizationQueryMapping.DataSet);
        
        sqlSource = await ApplyParametersToSource(dashboardsDynamicFieldsService, sqlSource, inputParameters);

        // Any placeholder still present after substitution fails the request. For example, names a
        // and b that remain unresolved produce the message argument "a,b".
        var missingParameters = DatasetSourceParametrizer.GetMissingParameters(sqlSource);
        if (missingParameters.Any())
        {
            return Result<VisualizationResponse>.Failure(WidgetError.MissingParameters(string.Join(",", missingParameters))); 
        }
        
        return await GetVisualizationResponse(visualizationQueryMapping, sqlSource, forceRefreshCache, inputParameters, cancellationToken);
    }

    /// <summary>
    /// Expands the source in three steps: permission macros first, then dynamic fields, then input
    /// parameter values. Parameters are therefore substituted last, after the other two expansions.
    /// </summary>
    private static async Task<string> ApplyParametersToSource(IDashboardsDynamicFieldsService dashboardsDynamicFieldsService, string sqlSource, List<InputParameter> inputParameters)
    {
        sqlSource = DashboardsPermissionsMacro.ApplyPermissionsMacros(sqlSource);
        sqlSource = await dashboardsDynamicFieldsService.ApplyFields(sqlSource);
        sqlSource = DatasetSourceParametrizer.ApplyParameters(sqlSource, inputParameters);
        return sqlSource;
    }

    /// <summary>
    /// Builds the parameter list used for substitution and for the data fetch. Request values come
    /// first, then the data set's default-value parameters, then session parameters. A null request
    /// parameter list is treated as empty.
    /// </summary>
    private async Task<List<InputParameter>> GetInputParameters(GetVisualizationQuery request, DashboardDataSetEntity dashboardDataSetEntity)
    {
        var parameters = new List<InputParameter>();
        if (request?.Parameters != null)
        {
            parameters.AddRange(request.Parameters);
        }

        DatasetSourceParametrizer.AppendDefaultValueParameters(dashboardDataSetEntity?.Parameters, parameters);
        DatasetSourceParametrizer.AppendSessionParameters(await sessionParametersHandler.GetSessionParameters(), parameters);
        return parameters;
    }

    /// <summary>
    /// Returns true if the client asked for a refresh, if the request carries any parameter, or if
    /// the data set defines any parameter. For example, RefreshCache false, no request parameters
    /// and one data set parameter gives true. RefreshCache is read without a null check, so request
    /// must not be null.
    /// </summary>
    private static bool IsRefreshRequired(GetVisualizationQuery request, DashboardDataSetEntity dashboardDataSetEntity)
    {
        return request.RefreshCache || (request?.Parameters?.Any() ?? false) || (dashboardDataSetEntity?.Parameters?.Any() ?? false);
    }

    private static bool IsDataSetEmpty(VisualizationEntity response)
    {
        // True when there is no data set, or when its source is null or an empty string.
        return response.DataSet == null || string.IsNullOrEmpty(response.DataSet.Source);
    }

    private async Task<Result<VisualizationResponse>> GetVisualizationResponse(VisualizationEntity? response, string sqlSource, bool forceRefreshCache, IList<InputParameter> inputParameters, CancellationToken cancellationToken)
    {
        DataSetSourceOutput data;
        try
        {
            // Passes both the expanded SQL and the parameter list to the repository together with
            // the refresh decision.
            data = await unitOfWork.WidgetDataSetsRepository.GetWidgetData(response.DataSet, inputParameters, sqlSource, forceRefreshCache, cancellationToken);
        }
        catch (SqlException sqlException)
        {
            // Only SqlException becomes a failure result here; any other exception raised by the
            // fetch propagates to the caller.
            return Result<VisualizationResponse>.Failure(ApplicationErrors.SqlException(sqlException));
        }
        return GetSuccessResponse(widgetConfigurationService, response, data);
    }

    /// <summary>
    /// Fills every builder field. The visualization configuration comes from the widget type and
    /// its stored configuration. The data part joins the fetched columns, rows and refresh time
    /// with the data set's parameter definitions.
    /// </summary>
    private Result<VisualizationResponse> GetSuccessResponse(
        IWidgetConfigurationService widgetConfigurationService,
        VisualizationEntity response,
        DataSetSourceOutput data)
    {
        return Result<VisualizationResponse>.Success(visualizationResponseBuilder
            .SetWidgetId(response.VisualizationId)
            .SetTitle(response.Title)
            .SetType(response.Type)
            .SetVisualization(
                widgetConfigurationService.GetConfiguration(response.Type, response.Configuration))
            .SetWidgetData(
                new WidgetDataResponse(data.Columns, data.Rows, response.DataSet.Parameters, data.RefreshedAt))
            .Build());
    }

    /// <summary>
    /// Sets only id, title and type, leaving the visualization and widget data as the builder
    /// currently holds them.
    /// </summary>
    private Result<VisualizationResponse> BuildEmptyDataSetVisualizationResponse(VisualizationEntity response)
    {
        return Result<VisualizationResponse>.Success(visualizationResponseBuilder
            .SetWidgetId(response.VisualizationId)
            .SetTitle(response.Title)
            .SetType(response.Type)
            .Build());
    }
}
