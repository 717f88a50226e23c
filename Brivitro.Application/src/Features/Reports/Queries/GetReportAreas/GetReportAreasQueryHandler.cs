/*
 * Lists the areas of one report by id and wraps whatever the repository returns in a collection
 * response.
 */
namespace Brivitro.Application.Features.Reports.Queries.GetReportAreas;

using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using MediatR;

internal sealed class GetReportAreasQueryHandler : IQueryRequestHandler<GetReportAreasQuery, CollectionResponse<SimpleAreaResponse>>
{
    private readonly IUnitOfWork unitOfWork;

    public GetReportAreasQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<SimpleAreaResponse>>> Handle(GetReportAreasQuery request, CancellationToken cancellationToken)
    {
        // There is no existence check, so an unknown report id produces whatever the repository
        // yields rather than a not-found error.
        return new CollectionResponse<SimpleAreaResponse>(await this.unitOfWork.ReportsRepository
            .GetAreasByIdAsync(request.Id, cancellationToken)
        );
    }
}
