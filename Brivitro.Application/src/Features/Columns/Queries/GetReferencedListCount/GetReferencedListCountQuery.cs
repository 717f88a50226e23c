/*
 * Counts data-set relationships in which the given column appears on the primary-key side. The
 * route supplies the column id, and the authorizer requires the documentation-view role on that
 * column. The handler gives the relationships repository a predicate plus the query itself for its
 * Sieve settings.
 */
using System.ComponentModel.DataAnnotations;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Microsoft.AspNetCore.Mvc;
using Sieve.Attributes;

namespace Brivitro.Application.Features.Columns.Queries.GetReferencedListCount;

public class GetReferencedListCountQuery : Sieve.Models.SieveModel, Common.Interfaces.Mediator.IQueryRequest<int>
{
    [FromRoute]
    public int ColumnId { get; set; }
}

public class GetReferencedListCountQueryAuthorizer : PermissionAuthorizer<GetReferencedListCountQuery>
{
    public GetReferencedListCountQueryAuthorizer()
    {
        RequireFor(request => Task.FromResult(new ObjectIdWithType(request.ColumnId, SharedObjectTypeEnum.ObjectType.Column)))
            .Role(RoleActionType.RoleAction.DocumentationView);
    }
}

internal sealed class GetReferencedListCountQueryHandler :
    Common.Interfaces.Mediator.IQueryRequestHandler<GetReferencedListCountQuery, int>
{
    private readonly Persistence.IUnitOfWork _unitOfWork;

    public GetReferencedListCountQueryHandler(Persistence.IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Persistence.Common.Models.Result<int>> Handle(GetReferencedListCountQuery request,
        CancellationToken cancellationToken)
    {
        // Any is applied per relationship, so a relationship counts once even when several of its
        // column pairs have ColumnPkId equal to the id. The referencing-list count differs only in
        // testing ColumnFkId.
        return await _unitOfWork.DataSetRelationshipsRepository.GetRelationshipCountByIdAsync(relation =>
                relation.TablesRelationsColumns.Any(y => y.ColumnPkId == request.ColumnId),
            request, cancellationToken);
    }
}
