/*
 * Serves the data quality summary history for one domain through the mediator pipeline. The
 * authorizer declares two requirements: the DataQualityLite licence, then the DocumentationView
 * role on the domain object built from the route id. The handler reads the raw summary rows for
 * that domain and maps them into a single DataQualitySummaryHistory with the injected mapper.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.Common.Models;
using Brivitro.Persistence;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using AutoMapper;
using Brivitro.Application.Common.DataModelMappings;
using Brivitro.Application.Common.MediatorAuthorizer.Extensions;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Summaries.Models;

namespace Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.GetDataQualityDomainSummaryHistory;

/// <summary>
/// DomainId is bound from the route; no validator checks it here, so a missing domain is not
/// reported as an error.
/// </summary>
public sealed class GetDataQualityDomainSummaryHistoryQuery : IQueryRequest<DataQualitySummaryHistory>
{
    /// <summary>
    /// Taken from the URL path segment rather than from the body or the query string.
    /// </summary>
    [FromRoute]
    public int DomainId { get; init; }
}

internal class GetDataQualityDomainSummaryHistoryQueryAuthorizer
    : PermissionAuthorizer<GetDataQualityDomainSummaryHistoryQuery>
{
    public GetDataQualityDomainSummaryHistoryQueryAuthorizer()
    {
        // Same licence requirement as the table summary history query.
        Require()
            .License(FunctionalityEnum.Functionality.DataQualityLite);

        // Permission is checked against the domain object with the GlossaryBrowse role.
        RequireFor((GetDataQualityDomainSummaryHistoryQuery query) =>
                {
                    var type = SharedObjectTypeEnum.ObjectType.Domain;
                    // Pairing the id with the Domain object type makes the permission check target
                    // a domain, not another object type that shares the same numeric id.
                    var objectId = new ObjectIdWithType(query.DomainId, type);
                    // The id is already in hand, so it is wrapped in a completed task to fit the
                    // asynchronous selector signature.
                    return Task.FromResult(objectId);
                })
            .Role(RoleActionType.RoleAction.DocumentationView);
    }
}

internal sealed class GetDataQualityDomainSummaryHistoryQueryHandler :
    IQueryRequestHandler<GetDataQualityDomainSummaryHistoryQuery, DataQualitySummaryHistory>
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IMapper mapper;

    public GetDataQualityDomainSummaryHistoryQueryHandler(
        IUnitOfWork unitOfWork,
        IMapper mapper)
    {
        this.unitOfWork = unitOfWork;
        this.mapper = mapper;
    }

    public async Task<Result<DataQualitySummaryHistory>> Handle(
        GetDataQualityDomainSummaryHistoryQuery request,
        CancellationToken cancellationToken)
    {
        // The route id goes straight to the repository, and the handler itself makes no existence
        // or range check on it.
        IReadOnlyList<DataQualitySummaryRaw> summaries = await unitOfWork.DataQualitySummariesRepository
            .GetDomainSummaryAsync(request.DomainId, cancellationToken);

        // An empty summary list still maps and returns Success.
        return Result<DataQualitySummaryHistory>.Success(mapper.Map<DataQualitySummaryHistory>(summaries));
    }
}
