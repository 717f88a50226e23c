/*
 * Serves the data quality summary of one table. The query carries the table id from the route. The
 * authorizer demands the Data Quality license and the documentation-view role on that table. The
 * handler reads the raw summary from the repository and maps it with AutoMapper into a
 * DataQualitySummary, which it returns as a success result.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Models;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityTableSummary;

public sealed class GetDataQualityTableSummaryQuery : IQueryRequest<DataQualitySummary>
{
    /// <summary>
    /// ASP.NET Core model binding fills this from the route segment. The same value is the key for
    /// both the permission check and the repository read.
    /// </summary>
    [FromRoute]
    public int TableId { get; init; }
}

public class GetDataQualityTableSummaryQueryAuthorizer : PermissionAuthorizer<GetDataQualityTableSummaryQuery>
{
    public GetDataQualityTableSummaryQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.DataQuality);
        // RequireFor takes an async selector, so Task.FromResult wraps the synchronous id-and-type
        // pair. The role is checked against the object identified as a Table.
        RequireFor(async request => await Task.FromResult(new ObjectIdWithType(request.TableId, SharedObjectTypeEnum.ObjectType.Table))).Role(RoleActionType.RoleAction.DocumentationView);
    }
}

internal sealed class GetDataQualityTableSummaryQueryHandler : IQueryRequestHandler<GetDataQualityTableSummaryQuery, DataQualitySummary>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMapper _mapper;

    public GetDataQualityTableSummaryQueryHandler(IUnitOfWork unitOfWork, IMapper mapper)
    {
        _unitOfWork = unitOfWork;
        _mapper = mapper;
    }

    public async Task<Result<DataQualitySummary>> Handle(GetDataQualityTableSummaryQuery request, CancellationToken cancellationToken)
    {
        var summaryRaw = await _unitOfWork.DataQualitySummariesRepository.GetTableSummaryAsync(request.TableId, cancellationToken);

        var result = _mapper.Map<DataQualitySummary>(summaryRaw);

        // Handle has no failure branch: whatever the repository returns is mapped and wrapped as
        // Success.
        return Result<DataQualitySummary>.Success(result);
    }
}
