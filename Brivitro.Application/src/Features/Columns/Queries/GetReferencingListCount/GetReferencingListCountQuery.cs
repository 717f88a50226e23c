/*
 * Counts data-set relationships in which the given column sits on the foreign-key side. It mirrors
 * the referenced-list count: the column id comes from the route, the documentation-view role is
 * required on that column, and the relationships repository receives a predicate plus the query
 * for its Sieve settings.
 */
using System.ComponentModel.DataAnnotations;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Microsoft.AspNetCore.Mvc;
using Sieve.Attributes;

namespace Brivitro.Application.Features.Columns.Queries.GetReferencingListCount;

public class GetReferencingListCountQuery : Sieve.Models.SieveModel, Common.Interfaces.Mediator.IQueryRequest<int>
{
    [FromRoute]
    public int ColumnId { get; set; }
}

public class GetReferencingListCountQueryAuthorizer : PermissionAuthorizer<GetReferencingListCountQuery>
{
    public GetReferencingListCountQueryAuthorizer()
    {
        RequireFor(request => Task.FromResult(new ObjectIdWithType(request.ColumnId, SharedObjectTypeEnum.ObjectType.Column)))
            .Role(RoleActionType.RoleAction.DocumentationView);
    }
}

internal sealed class GetReferencingListCountQueryHandler :
    Common.Interfaces.Mediator.IQueryRequestHandler<GetReferencingListCountQuery, int>
{
    private readonly Persistence.IUnitOfWork _unitOfWork;

    public GetReferencingListCountQueryHandler(Persistence.IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Persistence.Common.Models.Result<int>> Handle(GetReferencingListCountQuery request,
        CancellationToken cancellationToken)
    {
        // Any is applied per relationship. For example, with ColumnId 7, a relationship holding
        // two pairs whose ColumnFkId is 7 is counted once, and one whose only match is ColumnPkId
        // 7 is not counted.
        return await _unitOfWork.DataSetRelationshipsRepository.GetRelationshipCountByIdAsync(relation =>
                relation.TablesRelationsColumns.Any(y => y.ColumnFkId == request.ColumnId),
            request, cancellationToken);
    }
}
