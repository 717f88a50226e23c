/*
 * Fetches the custom fields of one data set by handing the query's data set id to the data set
 * repository and returning whatever it yields as the handler's result. No lookup or not-found
 * handling happens here; the matching validator is where existence is checked.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;

namespace Brivitro.Application.Features.DataSets.Queries.GetDataSetCustomFields;

/// <summary>
/// Represents a handler for processing a <see cref="GetDataSetCustomFieldsQuery"/>.
/// </summary>
internal sealed class GetDataSetCustomFieldsQueryHandler : IQueryRequestHandler<GetDataSetCustomFieldsQuery,
    CustomFieldCollection>
{
    private IUnitOfWork unitOfWork;

    public GetDataSetCustomFieldsQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<CustomFieldCollection>> Handle(GetDataSetCustomFieldsQuery request,
        CancellationToken cancellationToken)
    {
        // The repository's value is awaited and returned directly, so its type must already be, or
        // convert to, Result<CustomFieldCollection>.
        return await unitOfWork.DataSetsRepository.GetCustomFieldsAsync(request.DataSetId, cancellationToken);
    }
}
