/*
 * Builds the tooltip for an area: the query carries only the area id, and the authorizer lets it
 * through only if that area is visible to the caller. The handler loads the area with its parent
 * and domain, asks the badge query for the area's badges, and merges both into one response. The
 * area's own class and subtype, the parent reference and the domain reference are each derived
 * from object-type strings through the class and type services.
 */
namespace Brivitro.Application.Features.Tooltips.Queries.GetAreaTooltip;

using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Tooltips.Models;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using MediatR;
using SharedObjectType = Shared.Enums.SharedObjectTypeEnum.ObjectType;
using Brivitro.Application.Features.Tooltips.Queries.GetBadgesForObjectTooltip;

public record GetAreaTooltipQuery(
    int ObjectId) : IQueryRequest<GetAreaTooltipQueryResponse>;

/// <summary>
/// Checks per object, not per feature: the request id is paired with the area object type and must
/// pass the visible check.
/// </summary>
public class GetAreaTooltipQueryAuthorizer : PermissionAuthorizer<GetAreaTooltipQuery>
{
    public GetAreaTooltipQueryAuthorizer()
    {
        RequireFor(request => Task.FromResult(new ObjectIdWithType(request.ObjectId, SharedObjectType.Area)))
            .Visible();
    }
}

/// <summary>
/// Reads the area through the unit of work and the badges through the mediator, then assembles the
/// response in Handle.
/// </summary>
internal sealed class GetAreaTooltipQueryHandler : IQueryRequestHandler<GetAreaTooltipQuery, GetAreaTooltipQueryResponse>
{
    private IUnitOfWork unitOfWork;
    private IMediator mediator;

    public GetAreaTooltipQueryHandler(IUnitOfWork unitOfWork, IMediator mediator)
    {
        this.unitOfWork = unitOfWork;
        this.mediator = mediator;
    }

    public async Task<Result<GetAreaTooltipQueryResponse>> Handle(GetAreaTooltipQuery request, CancellationToken cancellationToken)
    {
        // This one area type string drives the class and subtype of both the area and its parent.
        var objectType = Shared.Enums.SharedObjectTypeEnum.TypeToString(SharedObjectType.Area);
        var area = await unitOfWork.AreasRepository.GetWithParentAndDomainByIdAsync(request.ObjectId, cancellationToken);
        // Badges are fetched by sending a separate query through the mediator rather than read
        // directly, so the result may be a failure.
        var badgesResult = await mediator.Send(new GetBadgesForObjectTooltipQuery(request.ObjectId, SharedObjectType.Area), cancellationToken);

        // Parent and data source are computed after both loads finish, from the same loaded area.
        var parentReference = GetParent(area, objectType);
        var dataSourceReference = GetDataSource(area);

        // A failed badge result does not fail the tooltip: it yields an empty badge array. SubType
        // passes the domain's type, which is null when the area has no domain.
        return new GetAreaTooltipQueryResponse
        {
            DisplayName = area.Title,
            Description = area.DescriptionPlain,
            Badges = badgesResult.IsSuccess ? badgesResult.Value : Array.Empty<Persistence.Features.Badges.Models.BadgeTooltipItemDTO>(),
            Parent = parentReference,
            DataSource = dataSourceReference,
            Type = Application.Common.Tools.ClassService.GetClass(objectType),
            SubType = Application.Common.Tools.TypeService.GetType(objectType, area.Domain?.Type, null)
        };
    }

    /// <summary>
    /// The parent is classed and typed as an area, but its subtype comes from the child's domain
    /// type, which is null when the area has no domain.
    /// </summary>
    private Application.Features.Tooltips.Models.TooltipObjectReference? GetParent(Repository.EntityFrameworkModel.Models.Areas area, string areaType)
    {
        if (area.ParentArea == null)
        {
            return null;
        }

        return new Application.Features.Tooltips.Models.TooltipObjectReference(
            area.ParentArea.AreaId,
            area.ParentArea.Title,
            Application.Common.Tools.ClassService.GetClass(areaType),
            Application.Common.Tools.TypeService.GetType(areaType, area.Domain?.Type, null));
    }

    /// <summary>
    /// Exposes the area's domain as its data source, classed and typed as a domain using the
    /// domain's own Type, and returns null when the area has no domain.
    /// </summary>
    private Application.Features.Tooltips.Models.TooltipObjectReference? GetDataSource(Repository.EntityFrameworkModel.Models.Areas area)
    {
        if (area.Domain == null)
        {
            return null;
        }

        return new Application.Features.Tooltips.Models.TooltipObjectReference(
            area.Domain.DomainId,
            area.Domain.Title,
            Application.Common.Tools.ClassService.GetClass(Shared.Enums.SharedObjectTypeEnum.TypeToString(SharedObjectType.Domain)),
            Application.Common.Tools.TypeService.GetType(Shared.Enums.SharedObjectTypeEnum.TypeToString(SharedObjectType.Domain), area.Domain.Type, null));
    }
}

/// <summary>
/// Adds the area's parent and data-source references to the basic tooltip fields; each is null when
/// the area has no parent or no domain.
/// </summary>
public class GetAreaTooltipQueryResponse : GetBasicTooltipResponse
{
    public required TooltipObjectReference? Parent { get; init; }
    public required TooltipObjectReference? DataSource { get; init; }
}
