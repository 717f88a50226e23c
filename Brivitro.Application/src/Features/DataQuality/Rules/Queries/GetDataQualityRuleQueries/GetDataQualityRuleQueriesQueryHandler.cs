/*
 * Builds the queries for one rule applied to one column or data set: the processed rule query, its
 * raw form and an optional failed-rows query. Handle first resolves the target object's database
 * type, then loads the rule and resolves the column, or the data set as a parent with no column.
 * It builds a processing context from the request, the rule and that object, and runs the instance
 * query director. The failed-rows provider then builds on the director's output. A missing
 * database type, column or data set ends in a failure Result before any query is built.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Columns.Errors;
using Brivitro.Application.Features.DataSets.Errors;
using Brivitro.DataQuality.Models.FailedRows.Common;
using Brivitro.DataQuality.Models.FailedRows.Providers;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataQuality.Services.InstanceQueryProcessors;
using Brivitro.DataQuality.Services.QueriesProviders;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Columns.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRuleQueries;

internal sealed class GetDataQualityRuleQueriesQueryHandler : IQueryRequestHandler<GetDataQualityRuleQueriesQuery, GetDataQualityRuleQueriesResponse>
{
    /// <summary>
    /// Produces the processed data whose RuleInstanceQuery and RawRuleInstanceQuery the response
    /// returns and which the failed-rows provider reuses.
    /// </summary>
    private readonly IInstanceQueryProcessingDirector dataQualityRuleDefinitionProcessor;
    private readonly IFailedRowsQueryProvider failedRowsQueryProvider;
    private readonly IUnitOfWork unitOfWork;
    
    private readonly IMapper mapper;

    public GetDataQualityRuleQueriesQueryHandler(
        IInstanceQueryProcessingDirector dataQualityRuleDefinitionProcessor,
        IFailedRowsQueryProvider failedRowsQueryProvider,
        IUnitOfWork unitOfWork,
        IMapper mapper)
    {
        this.dataQualityRuleDefinitionProcessor = dataQualityRuleDefinitionProcessor;
        this.failedRowsQueryProvider = failedRowsQueryProvider;
        this.unitOfWork = unitOfWork;
        this.mapper = mapper;
    }

    public async Task<Result<GetDataQualityRuleQueriesResponse>> Handle(
        GetDataQualityRuleQueriesQuery request,
        CancellationToken cancellationToken)
    {
        // Looks up the database id and type for the single target object without permission
        // filtering. Only the first returned entry is used.
        List<DatabaseIdWithType> databaseTypes = await unitOfWork.ObjectsCompositeRepository.GetObjectsWithoutPermissions<DatabaseIdWithType>(
        [
            new ObjectIdWithType(request.ObjectId, request.ObjectType)
        ], cancellationToken);

        DatabaseIdWithType? databaseIdWithType = databaseTypes.FirstOrDefault();
        // Without a database type no dialect can be chosen, so the handler stops here with
        // databaseTypeNotFound.
        if (databaseIdWithType == null)
        {
            return Result<GetDataQualityRuleQueriesResponse>.Failure(ApplicationError.databaseTypeNotFound);
        }

        // The rule is not null-checked here; RuleId's existence is covered by the validator's
        // ExistsAsync rule.
        var rule = await unitOfWork.DataQualityRulesRepository.GetRuleAsync(request.RuleId, cancellationToken);

        Result<ColumnWithParentRaw> columnWithParent = await GetColumnWithParent(request, cancellationToken);
        if (columnWithParent.IsFailure)
        {
            return Result<GetDataQualityRuleQueriesResponse>.Failure(columnWithParent.Errors);
        }
        
        // The dialect comes from the database type found for the object, not from anything the
        // caller sends.
        var instanceQueryProcessedData = GetInstanceQueryProcessedData(request, rule, columnWithParent.Value, databaseIdWithType.Type);
        
        return new GetDataQualityRuleQueriesResponse(
            instanceQueryProcessedData.RuleInstanceQuery,
            instanceQueryProcessedData.RawRuleInstanceQuery,
            GetFailedRowsQuery(request, databaseIdWithType, instanceQueryProcessedData));
    }

    private async Task<Result<ColumnWithParentRaw>> GetColumnWithParent(GetDataQualityRuleQueriesQuery request, CancellationToken cancellationToken)
    {
        // Only a ColumnType string match goes to the columns repository; every other object type
        // is treated as a data set id.
        if (request.ObjectType == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column))
        {
            var column = await unitOfWork.ColumnsRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<ColumnWithParentRaw>(request.ObjectId, cancellationToken);
            if (column == null)
            {
                return Result<ColumnWithParentRaw>.Failure(ColumnErrors.notFound);
            }

            return column;
        }
        
        var dataSet = await unitOfWork.DataSetsRepository.ProjectToFirstOrDefaultAsync<BaseAssetModel>(request.ObjectId, cancellationToken);
        if (dataSet == null)
        {
            return Result<ColumnWithParentRaw>.Failure(DataSetErrors.notFound);
        }

        // For a data set only ParentName and ParentId are set, so ColumnName, ColumnId and Schema
        // reach the processing context at their defaults.
        return new ColumnWithParentRaw
        {
            ParentName = dataSet.Name,
            ParentId = dataSet.Id
        };
    }

    private string GetFailedRowsQuery(
        GetDataQualityRuleQueriesQuery request,
        DatabaseIdWithType databaseIdWithType,
        InstanceQueryProcessedData instanceQueryProcessedData)
    {
        // A null FailedRowsColumnsIds or one with no ColumnFields both give an empty string
        // instead of a query.
        if (request.FailedRowsColumnsIds == null || !request.FailedRowsColumnsIds.ColumnFields.Any())
        {
            return string.Empty;
        }

        // The provider context is mapped from the request, and the processed instance data is
        // passed alongside it so the failed-rows query builds on the rule query.
        var providerContext = mapper.Map<FailedRowsQueryProviderContext>(request);
        var databaseType = SharedDatabaseTypeEnum.StringToType(databaseIdWithType.Type);

        // Reads Data!.Query directly, so the provider's result is assumed to carry data.
        return failedRowsQueryProvider.Provide(providerContext, databaseType!.Value, instanceQueryProcessedData).Data!.Query;
    }

    private InstanceQueryProcessedData GetInstanceQueryProcessedData(
        GetDataQualityRuleQueriesQuery request,
        Persistence.Features.DataQuality.Rules.Models.DataQualityDetailedRule dataQualityDetailedRule,
        ColumnWithParentRaw columnWithParentRaw,
        string databaseType)
    {
        // Instance settings (parameters, filter, NullIsError) come from the request, and the
        // definition is mapped from the stored rule. Object details come from the resolved column
        // or data set.
        var context = new InstanceQueryProcessingDirectorContext
        {
            ParametersInfo = new InstanceQueryProcessingInstanceInfo
            {
                Parameters = request.Parameters,
                RuleFilter = request.Filter,
                NullIsError = request.NullIsError
            },
            DefinitionInfo = mapper.Map<InstanceQueryProcessingDefinitionInfo>(dataQualityDetailedRule),
            ObjectInfo = new InstanceQueryProcessingObjectInfo
            {
                ColumnName = columnWithParentRaw.ColumnName,
                ColumnId = columnWithParentRaw.ColumnId,
                TableName = columnWithParentRaw.ParentName,
                TableSchema = columnWithParentRaw.Schema,
                DatabaseType = SharedDatabaseTypeEnum.StringToType(databaseType)!.Value
            }
        };

        // Returns the Data of the director's result directly to the caller.
        return dataQualityRuleDefinitionProcessor.Process(context)?.Data!;
    }
}
