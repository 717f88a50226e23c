/*
 * Answers a request for detailed element-level lineage flows. It loads the requested flow rows
 * with their inflow process, then gathers every asset those rows point to, the parents of those
 * assets, the custom field definitions marked visible in column lineage, and the data source list.
 * Each flow row is then matched in memory to its inflow column, outflow column, their parent
 * assets and its processor, and a response builder combines them into one item. Assets must be
 * loaded before parent assets, since the parent links are read from them.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Application.Features.DataLineage.Builders;
using Brivitro.Application.Features.DataLineage.Queries.GetElementFlowDetails;
using Brivitro.Application.Features.DataLineage.Validations;
using Brivitro.Application.UseCases.GetDataSourceAndGlossary;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using MediatR;

namespace Brivitro.Application.Features.DataLineage.Queries.GetElementFlowsDetails;

internal sealed class GetElementFlowsDetailsQueryHandler : IQueryRequestHandler<GetElementFlowsDetailsQuery, CollectionResponse<GetElementFlowsDetailsResponse>>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public GetElementFlowsDetailsQueryHandler(IUnitOfWork unitOfWork, IMediator mediator)
    {
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    public async Task<Persistence.Common.Models.Result<CollectionResponse<GetElementFlowsDetailsResponse>>> Handle(GetElementFlowsDetailsQuery request, CancellationToken cancellationToken)
    {
        // Loads the flows for the requested ids together with their inflow and its process; the
        // processor lookup below reads from that inflow.
        var elementFlowDetails = await _unitOfWork.DataColumnsFlowsRepository.GetElementFlowsWithProcess(request.FlowIds, cancellationToken);

        var assets = await GetAssets(elementFlowDetails, cancellationToken);
        // Runs after GetAssets because GetParentAssets reads ParentId and ParentType from the
        // assets returned there.
        var parentAssets = await GetParentAssets(assets, cancellationToken);
        var customFields = await GetAllCustomFields(cancellationToken);
        var dataSources = await GetDataSources(cancellationToken);

        return new CollectionResponse<GetElementFlowsDetailsResponse>(elementFlowDetails
            .Select(elementFlowDetail =>
            {
                // Every lookup needs both id and type to match. Null-conditional access lets a
                // flow without an inflow or process get through without throwing, and
                // FirstOrDefault yields null when no loaded asset matches.
                var processAsset = assets.FirstOrDefault(asset =>
                    asset.Id == elementFlowDetail.Inflow?.Process?.ProcessorId
                    && asset.Type == elementFlowDetail.Inflow?.Process?.ProcessorType);

                var inflowElementAsset = assets.FirstOrDefault(asset =>
                    asset.Id == elementFlowDetail.InflowColumnId
                    && asset.Type == elementFlowDetail.InflowColumnType);
                // The parent lookup keys off the resolved inflow column asset, so a column that
                // was not returned leaves this lookup comparing against null.
                var inflowParentElementAsset = parentAssets.FirstOrDefault(asset =>
                    asset.Id == inflowElementAsset?.ParentId
                    && asset.Type == inflowElementAsset?.ParentType);

                var outflowElementAsset = assets.FirstOrDefault(asset =>
                    asset.Id == elementFlowDetail.OutflowColumnId
                    && asset.Type == elementFlowDetail.OutflowColumnType);
                var outflowParentElementAsset = parentAssets.FirstOrDefault(asset =>
                    asset.Id == outflowElementAsset?.ParentId
                    && asset.Type == outflowElementAsset?.ParentType);

                // A fresh builder is used per flow, and null assets from the lookups above are
                // handed to it as they are.
                return new GetElementFlowsDetailsResponseBuilder(elementFlowDetail)
                    .Default()
                    .JoinMetadata()
                    .JoinCustomFields(customFields)
                    .JoinInflow(inflowElementAsset, inflowParentElementAsset, dataSources)
                    .JoinOutflow(outflowElementAsset, outflowParentElementAsset, dataSources)
                    .JoinProcess(elementFlowDetail, processAsset, dataSources)
                    .Build();
            }));
    }

    /// <summary>
    /// Sends a data sources and glossaries query through the mediator and returns the items of its
    /// value; the one list is shared by every flow's inflow, outflow and process joins.
    /// </summary>
    private async Task<IEnumerable<SimpleDataSourceDTO>> GetDataSources(CancellationToken cancellationToken = default)
    {
        var getObjectNamesQuery = new GetDataSourcesAndGlossariesQuery();
        var response = await _mediator.Send(getObjectNamesQuery, cancellationToken);

        return response.Value.Items;
    }
    
    /// <summary>
    /// Builds one id-and-type link per inflow column, per outflow column and per inflow processor,
    /// in that order, skipping flows where the column id or process is absent. For example, a flow
    /// with inflow column 5, no outflow column and a process contributes two links. Duplicates
    /// across flows are kept in the list sent to the repository.
    /// </summary>
    private Task<List<AssetWithDefinitionModel>> GetAssets(IList<DataColumnsFlows> elementFlowDetails, CancellationToken cancellationToken = default)
    {
        var links = elementFlowDetails
            .Where(element => element.InflowColumnId.HasValue)
            .Select(element => new ObjectIdWithType(element.InflowColumnId!.Value, element.InflowColumnType))
        .Concat(elementFlowDetails
            .Where(element => element.OutflowColumnId.HasValue)
            .Select(element => new ObjectIdWithType(element.OutflowColumnId!.Value, element.OutflowColumnType)))
        .Concat(elementFlowDetails
            .Where(element => element.Inflow?.Process != null)
            .Select(element => new ObjectIdWithType(element.Inflow.Process.ProcessorId, element.Inflow.Process.ProcessorType)))
        .ToList();

        return _unitOfWork.ObjectsCompositeRepository
            .GetObjectsWithDocumentationViewPermissions<AssetWithDefinitionModel>(links, cancellationToken);
    }

    /// <summary>
    /// Requests the parent of each asset that has both a ParentId and a non-empty ParentType; an
    /// asset lacking either contributes no link.
    /// </summary>
    private Task<List<AssetWithDefinitionModel>> GetParentAssets(IList<AssetWithDefinitionModel> elementAssets, CancellationToken cancellationToken = default)
    { 
        var links = elementAssets
            .Where(el => el.ParentId.HasValue && !string.IsNullOrEmpty(el.ParentType))
            .Select(el => new ObjectIdWithType(el.ParentId!.Value, el.ParentType!));

        return _unitOfWork.ObjectsCompositeRepository
            .GetObjectsWithDocumentationViewPermissions<AssetWithDefinitionModel>(links, cancellationToken);
    }

    /// <summary>
    /// Reads the definitions through the cached repository call and keeps only those whose
    /// ColumnLineageVisibility is true; a null flag counts as false through GetValueOrDefault.
    /// </summary>
    private async Task<IList<Repository.EntityFrameworkModel.Models.CustomFields>> GetAllCustomFields(CancellationToken cancellationToken = default)
    {
        var customFields = await _unitOfWork.CustomFieldsRepository.GetDefinitionsWithClassificatorsFromCache(cancellationToken);

        return customFields.Where(customField => customField.ColumnLineageVisibility.GetValueOrDefault()).ToList();
    }
}
