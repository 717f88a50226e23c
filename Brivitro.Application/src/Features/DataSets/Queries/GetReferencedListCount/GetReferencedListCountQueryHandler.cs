/*
 * Counts data set relationships in which the requested object is the primary-key side, matching on
 * the referenced table's id and object type. The query itself is passed along too, so its Sieve
 * filter, sort and paging settings reach the repository.
 */
using FluentValidation;
using MediatR;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System;
using System.Threading.Tasks;
using Sieve.Models;

namespace Brivitro.Application.Features.DataSets.Queries.GetReferencedListCount;

internal sealed class GetReferencedListCountQueryHandler : IQueryRequestHandler<GetReferencedListCountQuery, int>
{
    private IUnitOfWork unitOfWork;

    public GetReferencedListCountQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<int>> Handle(GetReferencedListCountQuery request, CancellationToken cancellationToken)
    {
        // Both conditions must hold: an object with the same id but a different ObjectClass is not
        // counted.
        return await unitOfWork.DataSetRelationshipsRepository
            .GetRelationshipCountByIdAsync(relation => (request.ObjectId == relation.PkTableId) && relation.PkTable.ObjectType.Equals(request.ObjectClass), request, cancellationToken);
    }
}
