/*
 * Builds a lookup tooltip by loading the lookup with its database and dispatching two sub-queries
 * through the mediator, one for badges and one for a sample of the lookup's values. The results
 * are merged into one response with the display name, plain description, data source reference and
 * class. A failed sub-query does not fail the tooltip; its part falls back to an empty or null
 * value.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.Tooltips.Models;
using Brivitro.Application.Features.Tooltips.Queries.GetBadgesForObjectTooltip;
using Brivitro.Application.Features.Tooltips.Queries.GetLookupValuesForLookupTooltip;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using MediatR;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Tooltips.Queries.GetLookupTooltip;
using Lookups = Brivitro.Repository.EntityFrameworkModel.Models.Lookups;

internal sealed class GetLookupTooltipQueryHandler(IUnitOfWork unitOfWork, IMediator mediator) : IQueryRequestHandler<GetLookupTooltipQuery, GetLookupTooltipQueryResponse>
{
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    private readonly IMediator _mediator = mediator;

    public async Task<Result<GetLookupTooltipQueryResponse>> Handle(GetLookupTooltipQuery request, CancellationToken cancellationToken)
    {
        // The database is loaded with the lookup because GetDataSource reads lookup.Database
        // fields; loading the lookup alone would leave that navigation unset.
        var lookup = await _unitOfWork.LookupsRepository.GetWithDatabaseByIdAsync(request.ObjectId, cancellationToken);
        // Badges come from a separate query keyed by id and object type, so the same badge logic
        // serves other tooltip kinds.
        var badgesResult = await _mediator.Send(
            new GetBadgesForObjectTooltipQuery(
                request.ObjectId,
                SharedObjectTypeEnum.ObjectType.Lookup),
                cancellationToken);
        // The sub-queries are awaited one after another, not in parallel.
        var lookupValuesResult = await _mediator.Send(new GetLookupValuesForLookupTooltipQuery(request.ObjectId), cancellationToken);

        var dataSource = GetDataSource(lookup);

        // Badges fall back to an empty list, but LookupValues falls back to null, so a client must
        // handle both shapes.
        GetLookupTooltipQueryResponse response = new()
        {
            DisplayName = DisplayNameTool.CreateDisplayName(string.Empty, lookup.Name, lookup.Title),
            Badges = badgesResult.IsSuccess ? badgesResult.Value : [],
            Description = lookup.DescriptionPlain,
            DataSource = dataSource,
            LookupValues = lookupValuesResult.IsSuccess ? lookupValuesResult.Value : null,
            Type = ClassService.GetClass(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Lookup))
        };

        return response;
    }

    /// <summary>
    /// Describes the database that owns the lookup, resolving its class and its type-within-class
    /// into the reference's display values.
    /// </summary>
    private TooltipObjectReference GetDataSource(Lookups lookup)
    {
        return new TooltipObjectReference(
            lookup.Database.DatabaseId,
            lookup.Database.Title,
            ClassService.GetClass(lookup.Database.Class),
            TypeService.GetType(lookup.Database.Class, lookup.Database.Type));
    }
}
