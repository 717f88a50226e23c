/*
 * Loads one data set by Id as a SimpleDataSetResponse through the data sets repository, and turns
 * a missing row into a not-found failure.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataSets.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.DataSets.Responses;
using MediatR;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.DataSets.Queries.GetSimpleDataSet;
internal sealed class GetSimpleDataSetQueryHandler : IQueryRequestHandler<GetSimpleDataSetQuery, SimpleDataSetResponse>
{
    private readonly IUnitOfWork unitOfWork;

    public GetSimpleDataSetQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<SimpleDataSetResponse>> Handle(GetSimpleDataSetQuery request, CancellationToken cancellationToken)
    {
        var result = await unitOfWork.DataSetsRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<SimpleDataSetResponse>(request.Id, cancellationToken);

        // A null projection yields a DataSetErrors.notFound failure; otherwise the response is
        // wrapped in a Result by its conversion operator, so a null response is never returned as
        // a value.
        return result == null ? Result<SimpleDataSetResponse>.Failure(DataSetErrors.notFound) : (Result<SimpleDataSetResponse>)result;
    }
}
