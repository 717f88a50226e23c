/*
 * Loads one column by id, projected directly into a simple column response. A missing column is
 * turned into a not-found failure result instead of a null value.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Columns.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.Columns.Responses;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Columns.Queries.GetSimpleColumn;
internal sealed class GetSimpleColumnQueryHandler : IQueryRequestHandler<GetSimpleColumnQuery, SimpleColumnResponse>
{
    private readonly IUnitOfWork unitOfWork;

    public GetSimpleColumnQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<SimpleColumnResponse>> Handle(GetSimpleColumnQuery request, CancellationToken cancellationToken)
    {
        // Projects into the response type in the query, so no full column entity is built here;
        // the result is null when no row matches the id.
        var column = await unitOfWork.ColumnsRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<SimpleColumnResponse>(request.Id, cancellationToken);

        // A non-null response converts implicitly to a success result, since the method returns a
        // Result; null yields the column not-found error.
        return column is not null ? column: Result<SimpleColumnResponse>.Failure(ColumnErrors.notFound);
    }
}
