/*
 * Lists columns with their parents through the repository's edit-permission projection and returns
 * them as one collection result. The query is itself a Sieve model, so its filter, sort and paging
 * fields are handed to the repository unchanged. The repository projects rows to a raw
 * column-with-parent model, and AutoMapper turns those into response items.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Columns.Queries.GetAllColumns.Common;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using MediatR;

using Sieve.Models;

namespace Brivitro.Application.Features.Columns.Queries.GetAllColumns.GetAllColumnsByDocumentationEdit;
/// <summary>
/// Adds no members, so callers can set only Sieve's Filters, Sorts, Page and PageSize.
/// </summary>
public sealed class GetAllColumnsByDocumentationEditQuery : SieveModel, IQueryRequest<CollectionResponse<GetAllColumnsResponse>>
{ }

internal sealed class GetAllColumnsByDocumentationEditQueryHandler : IQueryRequestHandler<GetAllColumnsByDocumentationEditQuery, CollectionResponse<GetAllColumnsResponse>>
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IMapper mapper;

    public GetAllColumnsByDocumentationEditQueryHandler(IUnitOfWork unitOfWork, IMapper mapper)
    {
        this.unitOfWork = unitOfWork;
        this.mapper = mapper;
    }

    public async Task<Result<CollectionResponse<GetAllColumnsResponse>>> Handle(GetAllColumnsByDocumentationEditQuery request, CancellationToken cancellationToken)
    {
        var columns = await this.unitOfWork.ColumnsRepository.ProjectToListWithEditPermissionsAsync<Persistence.Features.Columns.Models.ColumnWithParentRaw>(request, cancellationToken);
        // Needs an AutoMapper mapping from the raw column-with-parent model to
        // GetAllColumnsResponse.
        var mappedColumns = mapper.Map<IEnumerable<GetAllColumnsResponse>>(columns);
        var response = new CollectionResponse<GetAllColumnsResponse>(mappedColumns!);
        return Result.Success(response);
    }
}
