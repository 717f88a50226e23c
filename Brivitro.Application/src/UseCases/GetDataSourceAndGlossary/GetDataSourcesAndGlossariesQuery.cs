/*
 * Returns data sources and glossaries together as one collection of simple data source records.
 * Both repositories project straight into the same DTO and skip permission filtering.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Persistence;
using Brivitro.CommonModels.Models.Features.DataSources;

namespace Brivitro.Application.UseCases.GetDataSourceAndGlossary
{
    public sealed class GetDataSourcesAndGlossariesQuery
        : IQueryRequest<CollectionResponse<SimpleDataSourceDTO>>;

    internal sealed class GetDataSourcesAndGlossariesQueryHandler(
        IUnitOfWork unitOfWork)
        : IQueryRequestHandler<
            GetDataSourcesAndGlossariesQuery,
            CollectionResponse<SimpleDataSourceDTO>>
    {
        public async Task<Result<CollectionResponse<SimpleDataSourceDTO>>?> Handle(
            GetDataSourcesAndGlossariesQuery request,
            CancellationToken cancellationToken)
        {
            // The two queries run one after the other on the same unit of work rather than
            // concurrently.
            var dataSources = await unitOfWork.DataSourcesRepository
                .ProjectToListWithoutPermissionsAsync<SimpleDataSourceDTO>(cancellationToken);

            var glossaries = await unitOfWork.GlossariesRepository
                .ProjectToListWithoutPermissionsAsync<SimpleDataSourceDTO>(cancellationToken);

            // Data sources come first and glossaries are appended after them. If both are empty,
            // the result is an empty collection, not a failure.
            return new CollectionResponse<SimpleDataSourceDTO>(dataSources.Concat(glossaries).ToList());
        }
    }
}
