/*
 * Answers the tables-without-primary-key query in three steps. It fetches matching assets from the
 * composite repository using the request's Sieve options, then loads every data source once. It
 * then builds one DTO per asset with the data source whose id matches the asset's DataSourceId,
 * drawn from that shared list.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.StewardHub.Builders;
using Brivitro.Application.Features.StewardHub.Extensions;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Common.Models.StewardHub;
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Application.Features.StewardHub.Queries.GetTablesWithoutPK;

internal sealed class GetTablesWithoutPKQueryHandler : IQueryRequestHandler<GetTablesWithoutPKQuery, CollectionResponse<TableWithoutPKDTO>>
{
    private IUnitOfWork unitOfWork;

    public GetTablesWithoutPKQueryHandler(
        IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<TableWithoutPKDTO>>> Handle(GetTablesWithoutPKQuery request, CancellationToken cancellationToken)
    {
        var assets = await unitOfWork.StewardHubCompositeRepository.GetTablesWithoutPK(request, cancellationToken);
        // Fetched after the assets and only once, so the per-asset builders below search memory
        // rather than the database.
        var dataSources = await GetDataSources(cancellationToken);

        return new CollectionResponse<TableWithoutPKDTO>(assets.Select(asset => new StewardHubTablesWithoutPKDTOBuilder()
                .SetAsset(asset)
                .SetDataSource(asset.DataSourceId, dataSources)
                .Build()));
    }
    /// <summary>
    /// Same projection as the primary-key suggestion handler; the ! operator asserts non-null to
    /// the compiler without checking at runtime.
    /// </summary>
    private async Task<IList<SimpleDataSourceDTO>> GetDataSources(CancellationToken cancellationToken = default)
    {
        return (await unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceDTO>(cancellationToken))!;
    }
}
