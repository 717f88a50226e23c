/*
 * Returns detailed data process records for the requested process ids. It loads the processes,
 * fetches the processor asset of each one through the composite objects repository, and fails with
 * a not-found error when that yields no assets. Otherwise it loads the data source list and, for
 * each process, runs a builder that adds processor, script and metadata details. The not-found
 * check comes before the data source query, so that query is sent only when at least one asset
 * came back.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataLineage.Builders;
using Brivitro.Application.Features.DataLineage.Errors;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Application.UseCases.GetDataSourceAndGlossary;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using MediatR;

namespace Brivitro.Application.Features.DataLineage.Queries.GetObjectFlowsDetails;

internal sealed class GetObjectFlowsDetailsQueryHandler : IQueryRequestHandler<GetObjectFlowsDetailsQuery, CollectionResponse<DataProcessDTO>>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public GetObjectFlowsDetailsQueryHandler(IUnitOfWork unitOfWork, IMediator mediator)
    {
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    public async Task<Result<CollectionResponse<DataProcessDTO>>> Handle(GetObjectFlowsDetailsQuery request, CancellationToken cancellationToken)
    {
        var processes = await _unitOfWork.DataProcessesRepository.GetByIdAsync(request.ProcessIds!, cancellationToken);

        var assets = await GetAssets(processes, cancellationToken);
        // A null or empty asset list ends the request with DataProcessError.notFound, even when
        // processes were loaded.
        if (assets.IsNullOrEmpty())
        {
            return Result<CollectionResponse<DataProcessDTO>>.Failure(DataProcessError.notFound);
        }

        var dataSources = await GetDataSources(cancellationToken);

        return new CollectionResponse<DataProcessDTO>(processes.Select(process =>
        {
            // Matched on processor id only; a process whose processor was not returned gets a null
            // processorAsset.
            var processorAsset = assets.FirstOrDefault(asset => process.ProcessorId == asset.Id);

            return new DataProcessDTOBuilder()
                .Default(process)
                .JoinProcessor(processorAsset, dataSources)
                .JoinScript(process, processorAsset)
                .JoinMetadata(process)
                .Build();
        }));
    }

    /// <summary>
    /// Maps each process to its processor id and type; with a null process list the links are null
    /// too, and that null is what the repository receives.
    /// </summary>
    private Task<List<AssetWithDefinitionModel>> GetAssets(IList<DataProcesses>? dataProcesses, CancellationToken cancellationToken = default)
    {
        var links = dataProcesses?
            .Select(process => new ObjectIdWithType(process.ProcessorId, process.ProcessorType));

        return _unitOfWork.ObjectsCompositeRepository
            .GetObjectsWithDocumentationViewPermissions<AssetWithDefinitionModel>(links, cancellationToken);
    }

    /// <summary>
    /// Same mediator query as in the element flow handler: the items of the data sources and
    /// glossaries response are returned.
    /// </summary>
    private async Task<IEnumerable<SimpleDataSourceDTO>> GetDataSources(CancellationToken cancellationToken = default)
    {
        var getObjectNamesQuery = new GetDataSourcesAndGlossariesQuery();
        var response = await _mediator.Send(getObjectNamesQuery, cancellationToken);

        return response.Value.Items;
    }
}
