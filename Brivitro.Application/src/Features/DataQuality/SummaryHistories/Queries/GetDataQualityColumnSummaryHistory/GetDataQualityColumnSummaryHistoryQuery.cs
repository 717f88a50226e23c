/*
 * Serves the data quality summary history of a single column. The route supplies the column id.
 * The authorizer requires the Data Quality license and the documentation-view role on that column
 * as a Column object. The handler reads the column summary data through the unit of work, maps it
 * with AutoMapper into a DataQualitySummaryHistory and wraps it as a success result.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.Common.Models;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.GetDataQualityColumnSummaryHistory;

public sealed class GetDataQualityColumnSummaryHistoryQuery : IQueryRequest<DataQualitySummaryHistory>
{
    [FromRoute]
    public int ColumnId { get; init; }
}

public class GetDataQualityColumnSummaryHistoryQueryAuthorizer : PermissionAuthorizer<GetDataQualityColumnSummaryHistoryQuery>
{
    public GetDataQualityColumnSummaryHistoryQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.DataQuality);
        // Permission is checked per object: the role check targets the id and type pair built
        // here. Changing the object type would check rights on a different kind of object.
        RequireFor(async request => await Task.FromResult(new ObjectIdWithType(request.ColumnId, SharedObjectTypeEnum.ObjectType.Column))).Role(RoleActionType.RoleAction.DocumentationView);
    }
}

internal sealed class GetDataQualityColumnSummaryHistoryQueryHandler : IQueryRequestHandler<GetDataQualityColumnSummaryHistoryQuery, DataQualitySummaryHistory>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMapper _mapper;

    public GetDataQualityColumnSummaryHistoryQueryHandler(IUnitOfWork unitOfWork, IMapper mapper)
    {
        _unitOfWork = unitOfWork;
        _mapper = mapper;
    }

    public async Task<Result<DataQualitySummaryHistory>> Handle(GetDataQualityColumnSummaryHistoryQuery request, CancellationToken cancellationToken)
    {
        // The column id goes straight to the repository; the handler does no further check on it.
        var summaryRaw = await _unitOfWork.DataQualitySummariesRepository.GetColumnSummaryAsync(request.ColumnId, cancellationToken);

        var result = _mapper.Map<DataQualitySummaryHistory>(summaryRaw);

        return Result<DataQualitySummaryHistory>.Success(result);
    }
}
