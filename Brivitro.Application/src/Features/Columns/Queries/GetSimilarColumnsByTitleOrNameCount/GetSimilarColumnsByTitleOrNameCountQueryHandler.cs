/*
 * Returns a count of columns similar to a given column by name or title. The handler passes the
 * query's column id and the query itself to the columns repository and returns its result
 * unchanged.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Shared.Enums;
using MediatR;

namespace Brivitro.Application.Features.Columns.Queries.GetSimilarColumnsByTitleOrNameCount;

internal sealed class
    GetSimilarColumnsByTitleOrNameCountQueryHandler : IQueryRequestHandler<GetSimilarColumnsByTitleOrNameCountQuery, int>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetSimilarColumnsByTitleOrNameCountQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<int>> Handle(GetSimilarColumnsByTitleOrNameCountQuery request,
        CancellationToken cancellationToken)
    {
        // The request is passed in twice: its ColumnId selects the column, and the whole object is
        // the repository's second argument.
        return await _unitOfWork.ColumnsRepository.GetSimilarColumnsByNameOrTitleCountByIdAsync(request.ColumnId,
            request, cancellationToken);
    }
}
