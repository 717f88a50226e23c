/*
 * Answers the column-list query in two steps. First the columns repository projects matching rows
 * into ColumnWithParentRaw records, with the request itself passed in as the Sieve filter, sort
 * and paging input. Then AutoMapper turns those records into response items, which are wrapped in
 * a successful collection result.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Columns.Queries.GetAllColumns.Common;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Columns.Models;
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Application.Features.Columns.Queries.GetAllColumns.GetAllColumnsByDocumentationView;

internal sealed class GetAllColumnsByDocumentationViewQueryHandler 
    : IQueryRequestHandler<GetAllColumnsByDocumentationViewQuery, CollectionResponse<GetAllColumnsResponse>>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMapper _mapper;

    public GetAllColumnsByDocumentationViewQueryHandler(IUnitOfWork unitOfWork, IMapper mapper)
    {
        _unitOfWork = unitOfWork;
        _mapper = mapper;
    }

    public async Task<Result<CollectionResponse<GetAllColumnsResponse>>> Handle(
        GetAllColumnsByDocumentationViewQuery request,
        CancellationToken cancellationToken)
    {
        var list = await _unitOfWork.ColumnsRepository
            .ProjectToListAsync<ColumnWithParentRaw>(request, cancellationToken);

        var mapped = _mapper.Map<IEnumerable<GetAllColumnsResponse>>(list);

        // Success is returned whatever the list holds, including when the repository finds no
        // rows.
        return Result.Success(new CollectionResponse<GetAllColumnsResponse>(mapped));
    }
}
