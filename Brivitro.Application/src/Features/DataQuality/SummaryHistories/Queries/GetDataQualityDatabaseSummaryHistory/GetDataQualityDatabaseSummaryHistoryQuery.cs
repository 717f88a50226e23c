/*
 * Serves the data quality summary history of a database, addressed by the route id. Authorization
 * requires the Data Quality license and the documentation-view role on the object typed as a
 * Database. The handler loads database summary data through the unit of work, maps it with
 * AutoMapper into a DataQualitySummaryHistory and returns it as a success. Validation of the id
 * lives in a separate validator class.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.Common.Models;
using Brivitro.Application.Features.DataSources.Errors;
using Brivitro.Persistence;
using FluentValidation;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using AutoMapper;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataQuality._Errors;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.GetDataQualityDatabaseSummaryHistory;

public sealed class GetDataQualityDatabaseSummaryHistoryQuery : IQueryRequest<DataQualitySummaryHistory>
{
    /// <summary>
    /// Model binding reads this from the route. The same value feeds both the permission check and
    /// the repository query.
    /// </summary>
    [FromRoute]
    public int DatabaseId { get; init; }
}

public class GetDataQualityDatabaseSummaryHistoryQueryAuthorizer : PermissionAuthorizer<GetDataQualityDatabaseSummaryHistoryQuery>
{
    public GetDataQualityDatabaseSummaryHistoryQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.DataQuality);
        // Task.FromResult adapts the synchronous id and type pair to the async selector that
        // RequireFor expects.
        RequireFor(async request => await Task.FromResult(new ObjectIdWithType(request.DatabaseId, SharedObjectTypeEnum.ObjectType.Database))).Role(RoleActionType.RoleAction.DocumentationView);
    }
}

internal sealed class GetDataQualityDatabaseSummaryHistoryQueryHandler : IQueryRequestHandler<GetDataQualityDatabaseSummaryHistoryQuery, DataQualitySummaryHistory>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMapper _mapper;

    public GetDataQualityDatabaseSummaryHistoryQueryHandler(IUnitOfWork unitOfWork, IMapper mapper)
    {
        _unitOfWork = unitOfWork;
        _mapper = mapper;
    }

    public async Task<Result<DataQualitySummaryHistory>> Handle(GetDataQualityDatabaseSummaryHistoryQuery request, CancellationToken cancellationToken)
    {
        var summaryRaw = await _unitOfWork.DataQualitySummariesRepository.GetDatabaseSummaryAsync(request.DatabaseId, cancellationToken);

        // Mapping needs an AutoMapper map from the repository's result type to the history, such
        // as the list conversion defined in the history profile.
        var result = _mapper.Map<DataQualitySummaryHistory>(summaryRaw);

        return Result<DataQualitySummaryHistory>.Success(result);
    }
}
