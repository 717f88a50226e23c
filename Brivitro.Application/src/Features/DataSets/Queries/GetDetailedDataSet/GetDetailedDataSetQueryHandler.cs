/*
 * Loads one data set by id as a DetailedDataSetResponse through the repository's
 * ProjectToFirstOrDefaultWithoutPermissionsAsync, and turns a missing data set into a
 * DataSetErrors.notFound failure instead of an empty response.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Interfaces.Mediator.Query;
using Brivitro.Application.Features.DataSets.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.DataSets.Responses;

namespace Brivitro.Application.Features.DataSets.Queries.GetDetailedDataSet;

internal sealed class GetDetailedDataSetQueryHandler : IQueryRequestHandler<GetDetailedDataSetQuery,
    DetailedDataSetResponse>
{
    private readonly IUnitOfWork unitOfWork;

    public GetDetailedDataSetQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<DetailedDataSetResponse>> Handle(GetDetailedDataSetQuery request,
        CancellationToken cancellationToken)
    {
        var result = await unitOfWork.DataSetsRepository
            .ProjectToFirstOrDefaultWithoutPermissionsAsync<DetailedDataSetResponse>(request.Id, cancellationToken);

        // A null result means no data set has that id; a found response is returned as is, relying
        // on an implicit conversion to Result<DetailedDataSetResponse>.
        if (result is not null)
        {
            return result;
        }

        return Result<DetailedDataSetResponse>.Failure(DataSetErrors.notFound);
    }
}
