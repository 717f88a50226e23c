/*
 * Projects the data source with the requested id directly into a SimpleDataSourceResponse through
 * the public data sources repository. A null projection becomes a DataSourceErrors.notFound
 * failure.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataSources.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.DataSources.Responses;

namespace Brivitro.Application.Features.DataSources.Queries.GetSimpleDataSource;

internal sealed class GetSimpleDataSourceQueryHandler : IQueryRequestHandler<GetSimpleDataSourceQuery, SimpleDataSourceResponse>
{
    private IUnitOfWork unitOfWork;

    public GetSimpleDataSourceQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<SimpleDataSourceResponse>> Handle(GetSimpleDataSourceQuery request, CancellationToken cancellationToken)
    {
        var response = await unitOfWork.PublicDataSourcesRepository
            .ProjectToFirstOrDefaultWithoutPermissionsAsync<SimpleDataSourceResponse>(request.Id, cancellationToken);
        // A non-null response is returned through Result's implicit conversion, which makes it a
        // success.
        return response is not null ? response : Result<SimpleDataSourceResponse>.Failure(DataSourceErrors.notFound);
    }
}
