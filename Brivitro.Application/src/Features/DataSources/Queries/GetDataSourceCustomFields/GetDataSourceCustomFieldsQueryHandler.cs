/*
 * Answers a custom-fields query by passing its data source ID and cancellation token straight to
 * the data sources repository and returning what comes back, with no checks or mapping of its own.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;

namespace Brivitro.Application.Features.DataSources.Queries.GetDataSourceCustomFields;

internal sealed class GetDataSourceCustomFieldsQueryHandler : IQueryRequestHandler<GetDataSourceCustomFieldsQuery, CustomFieldCollection>
{
    private IUnitOfWork unitOfWork;

    public GetDataSourceCustomFieldsQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    /// <summary>
    /// Whatever the awaited repository call yields is returned unchanged, so any empty collection
    /// or failed result comes from the repository.
    /// </summary>
    public async Task<Result<CustomFieldCollection>> Handle(GetDataSourceCustomFieldsQuery request, CancellationToken cancellationToken)
    {
        return await unitOfWork.DataSourcesRepository.GetCustomFieldsAsync(request.DataSourceId, cancellationToken);
    }
}
