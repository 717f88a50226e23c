/*
 * Serves the data quality summary history of an area. The query takes the area id from the route.
 * The authorizer requires the Data Quality license plus the documentation-view role on the object
 * typed as an Area. The handler fetches area summary data from the repository, lets AutoMapper
 * turn it into a DataQualitySummaryHistory and returns it as a success.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using MediatR;
using AutoMapper;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.Common.Models;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.LicenseShared.Licenses.Enums;
using System.ComponentModel.DataAnnotations;
using Brivitro.Shared.Enums;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Areas.Errors;
using Microsoft.AspNetCore.Mvc;
using FluentValidation;

namespace Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.GetDataQualityAreaSummaryHistory;

public class GetDataQualityAreaSummaryHistoryQuery : IQueryRequest<DataQualitySummaryHistory>
{
    [FromRoute]
    public int AreaId { get; init; }
}

internal class GetDataQualityAreaSummaryHistoryQueryAuthorizer : PermissionAuthorizer<GetDataQualityAreaSummaryHistoryQuery>
{
    public GetDataQualityAreaSummaryHistoryQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.DataQuality);
        // The selector builds the area id and type pair synchronously and wraps it with
        // Task.FromResult to fit the async RequireFor signature.
        RequireFor(async request => await Task.FromResult(new ObjectIdWithType(request.AreaId, SharedObjectTypeEnum.ObjectType.Area))).Role(RoleActionType.RoleAction.DocumentationView);
    }
}

internal sealed class GetDataQualityAreaSummaryHistoryQueryHandler : IQueryRequestHandler<GetDataQualityAreaSummaryHistoryQuery, DataQualitySummaryHistory>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMapper _mapper;

    public GetDataQualityAreaSummaryHistoryQueryHandler(IUnitOfWork unitOfWork, IMapper mapper)
    {
        _unitOfWork = unitOfWork;
        _mapper = mapper;
    }

    public async Task<Result<DataQualitySummaryHistory>> Handle(GetDataQualityAreaSummaryHistoryQuery request, CancellationToken cancellationToken)
    {
        var summaryRaw = await _unitOfWork.DataQualitySummariesRepository.GetAreaSummaryAsync(request.AreaId, cancellationToken);

        // The history profile converts a List of DataQualitySummaryRaw through
        // AggregateSummaryHistory. The repository result needs a configured AutoMapper map to this
        // type, or Map throws at runtime.
        var result = _mapper.Map<DataQualitySummaryHistory>(summaryRaw);

        return Result<DataQualitySummaryHistory>.Success(result);
    }
}
