/*
 * Gathers six counts about one column and returns them as a single tab-counters response. Each
 * count is awaited in turn on the same unit of work, so the queries run one after another and
 * never overlap. Nothing here checks that the column exists; an unknown id just yields whatever
 * each repository returns.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Columns.Queries.GetTabCounters;
internal sealed class GetTabCountersQueryHandler : IQueryRequestHandler<GetTabCountersQuery, ColumnTabCountersResponse>
{
    private IUnitOfWork unitOfWork;

    public GetTabCountersQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<ColumnTabCountersResponse>> Handle(GetTabCountersQuery request, CancellationToken cancellationToken)
    {
        int lookupValuesCount = await unitOfWork.ColumnsRepository.GetLookupValuesCount(request.ColumnId, cancellationToken);
        int schemaChangeTrackingCount = await unitOfWork.ColumnsChangesRepository.GetColumnsChangesCount(request.ColumnId,cancellationToken);

        // Referencing count: relationships in which any column pair has this column on the
        // foreign-key side.
        int referencingListCount = await unitOfWork.DataSetRelationshipsRepository.GetRelationshipCountByIdAsync(
            relation => relation.TablesRelationsColumns.Any(y => y.ColumnFkId == request.ColumnId),
            new(), cancellationToken);

        // Referenced count: the same query matched on the primary-key side, so a relationship
        // pairing the column with itself is counted in both.
        int referencedListCount = await unitOfWork.DataSetRelationshipsRepository.GetRelationshipCountByIdAsync(
            relation => relation.TablesRelationsColumns.Any(y => y.ColumnPkId == request.ColumnId),
            new(), cancellationToken);

        int similarColumnsByNameOrTitleCount = await unitOfWork.ColumnsRepository.GetSimilarColumnsByNameOrTitleCountByIdAsync(request.ColumnId, new(), cancellationToken);

        int linkedColumnsByTermsCount = await unitOfWork.ColumnsRepository.GetLinkedColumnsByTermsCountByIdAsync(request.ColumnId, new(), cancellationToken);

        // All six arguments are ints placed by position, so swapping two of them would still
        // compile and would put counts under the wrong tabs.
        return new ColumnTabCountersResponse(
            lookupValuesCount,
            schemaChangeTrackingCount,
            referencingListCount,
            referencedListCount,
            similarColumnsByNameOrTitleCount,
            linkedColumnsByTermsCount
        );
    }
}
