/*
 * Loads one column's detailed view by id. The handler asks the columns repository to project the
 * column directly into the detailed response shape, using the lookup variant named without
 * permissions, and turns a null result into the column not-found failure.
 */
using System.ComponentModel.DataAnnotations;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Application.Features.Columns.Queries.GetDetailedColumn;

public record GetDetailedColumnQuery(int Id) :
    Common.Interfaces.Mediator.IQueryRequest<Public.Models.Public.v1.Features.Columns.Responses.DetailedColumnResponse>;

internal sealed class
    GetDetailedColumnQueryHandler : Common.Interfaces.Mediator.IQueryRequestHandler<GetDetailedColumnQuery,
        Public.Models.Public.v1.Features.Columns.Responses.DetailedColumnResponse>
{
    private readonly Persistence.IUnitOfWork unitOfWork;

    public GetDetailedColumnQueryHandler(Persistence.IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Persistence.Common.Models.Result<Public.Models.Public.v1.Features.Columns.Responses.DetailedColumnResponse>>
        Handle(GetDetailedColumnQuery request,
            CancellationToken cancellationToken)
    {
        var column = await unitOfWork.ColumnsRepository
            .ProjectToFirstOrDefaultWithoutPermissionsAsync
            <Public.Models.Public.v1.Features.Columns.Responses.DetailedColumnResponse>(request.Id, cancellationToken);

        // A found column is returned through the implicit conversion to Result. A null, for
        // example when no column has the requested id, becomes a failure carrying
        // ColumnErrors.notFound rather than an empty success.
        return column is not null
            ? column
            : Persistence.Common.Models.Result<Public.Models.Public.v1.Features.Columns.Responses.DetailedColumnResponse>.Failure(
                Features.Columns.Errors.ColumnErrors.notFound);
    }
}
