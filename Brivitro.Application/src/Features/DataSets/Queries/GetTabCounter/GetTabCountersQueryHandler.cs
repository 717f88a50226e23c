/*
 * Gathers five counts for one object's tabs: columns and schema change tracking entries by id,
 * relationships where the object is the foreign-key or the primary-key table, and children by id
 * and type. Each count is awaited in turn on the same unit of work, and the results are packed
 * into a TableTabCountersResponse in that order.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using MediatR;
using Sieve.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.DataSets.Queries.GetTabCounter;

internal sealed class GetTabCountersQueryHandler : IQueryRequestHandler<GetTabCountersQuery, TableTabCountersResponse>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetTabCountersQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<TableTabCountersResponse>> Handle(GetTabCountersQuery request, CancellationToken cancellationToken)
    {
        var columnsCount = await _unitOfWork.DataSetsRepository.GetColumnsCountByIdAsync(request.ObjectId, cancellationToken);
        var schemaChangeTrackingCount = await _unitOfWork.DataSetsRepository.GetSchemaChangeTrackingCountByIdAsync(request.ObjectId, cancellationToken);

        // One empty SieveModel is shared by the three list counts, so none of them is narrowed by
        // request filters or paging.
        var sieveModel = new SieveModel();

        // This is the referencing count, where the object is the FK side. For ObjectId 7, a
        // relation matches when its FkTableId is 7 and its FK table has the requested ObjectType.
        // A relation from the table to itself matches both this count and the next one.
        var referencingListCount = await _unitOfWork.DataSetRelationshipsRepository
            .GetRelationshipCountByIdAsync(
                relation => request.ObjectId == relation.FkTableId && relation.FkTable.ObjectType.Equals(request.ObjectType),
                sieveModel,
                cancellationToken);

        var referencedListCount = await _unitOfWork.DataSetRelationshipsRepository
            .GetRelationshipCountByIdAsync(
                relation => request.ObjectId == relation.PkTableId && relation.PkTable.ObjectType.Equals(request.ObjectType),
                sieveModel,
                cancellationToken);

        var childrenCount = await _unitOfWork.ChildrenCompositeRepository.GetChildrenListCountByIdAndTypeAsync(
                request.ObjectId,
                request.ObjectType,
                sieveModel,
                cancellationToken);

        return new TableTabCountersResponse(
            columnsCount,
            schemaChangeTrackingCount,
            referencingListCount,
            referencedListCount,
            childrenCount);
    }
}
