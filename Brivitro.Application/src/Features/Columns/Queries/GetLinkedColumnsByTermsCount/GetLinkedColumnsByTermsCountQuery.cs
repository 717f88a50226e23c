/*
 * Counts the columns linked to a given column through terms. The query takes the column id from
 * the route and inherits Sieve's fields. The authorizer requires the documentation-view role on
 * that id treated as a Column object. The handler passes both the id and the whole query, for its
 * Sieve settings, to the columns repository and returns its count.
 */
using System.ComponentModel.DataAnnotations;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Microsoft.AspNetCore.Mvc;
using Sieve.Attributes;

namespace Brivitro.Application.Features.Columns.Queries.GetLinkedColumnsByTermsCount;

public class GetLinkedColumnsByTermsCountQuery : Sieve.Models.SieveModel, Common.Interfaces.Mediator.IQueryRequest<int>
{
    /// <summary>
    /// Bound from the route segment, and the same value is used both for the permission check and
    /// for the count.
    /// </summary>
    [FromRoute]
    public int ColumnId { get; set; }
}

public class GetLinkedColumnsByTermsCountQueryAuthorizer : PermissionAuthorizer<GetLinkedColumnsByTermsCountQuery>
{
    public GetLinkedColumnsByTermsCountQueryAuthorizer()
    {
        // The permission target needs no lookup, so it is built directly and wrapped in an already
        // completed task to fit the asynchronous RequireFor contract.
        RequireFor(request => Task.FromResult(new ObjectIdWithType(request.ColumnId, SharedObjectTypeEnum.ObjectType.Column)))
            .Role(RoleActionType.RoleAction.DocumentationView);
    }
}

internal sealed class GetLinkedColumnsByTermsCountQueryHandler :
    Common.Interfaces.Mediator.IQueryRequestHandler<GetLinkedColumnsByTermsCountQuery, int>
{
    private readonly Persistence.IUnitOfWork _unitOfWork;

    public GetLinkedColumnsByTermsCountQueryHandler(Persistence.IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Persistence.Common.Models.Result<int>> Handle(GetLinkedColumnsByTermsCountQuery request,
        CancellationToken cancellationToken)
    {
        return await _unitOfWork.ColumnsRepository.GetLinkedColumnsByTermsCountByIdAsync(request.ColumnId, request,
            cancellationToken);
    }
}
