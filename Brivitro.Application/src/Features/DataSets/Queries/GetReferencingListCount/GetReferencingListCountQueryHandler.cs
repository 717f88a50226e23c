/*
 * Counts data set relationships in which the requested object is the foreign-key side, the mirror
 * of the referenced count, which matches on the primary-key table. The request is passed along as
 * well, for the repository to apply.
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

namespace Brivitro.Application.Features.DataSets.Queries.GetReferencingListCount;

internal sealed class GetReferencingListCountQueryHandler : IQueryRequestHandler<GetReferencingListCountQuery, int>
{
    private IUnitOfWork unitOfWork;

    public GetReferencingListCountQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<int>> Handle(GetReferencingListCountQuery request, CancellationToken cancellationToken)
    {
        // The object's id must equal FkTableId and its class must equal FkTable.ObjectType; an id
        // match with a different type is not counted.
        return await unitOfWork.DataSetRelationshipsRepository
            .GetRelationshipCountByIdAsync(relation => (request.ObjectId == relation.FkTableId) && relation.FkTable.ObjectType.Equals(request.ObjectClass), request, cancellationToken);
    }
}
