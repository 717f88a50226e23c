/*
 * Builds the database tooltip from the data source record fetched by id and from badges returned
 * by a separate mediator query. Unlike the column tooltip, it uses the record's Title directly as
 * the display name, with no schema handling, and takes the plain-text description.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence;
using MediatR;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Tooltips.Queries.GetBadgesForObjectTooltip;
using System;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Application.Features.Tooltips.Queries.GetDatabaseTooltip;

internal sealed class GetDatabaseTooltipQueryHandler : IQueryRequestHandler<GetDatabaseTooltipQuery, GetDatabaseTooltipQueryResponse>
{
    private IUnitOfWork unitOfWork;
    private IMediator mediator;

    public GetDatabaseTooltipQueryHandler(IUnitOfWork unitOfWork, IMediator mediator)
    {
        this.unitOfWork = unitOfWork;
        this.mediator = mediator;
    }

    public async Task<Result<GetDatabaseTooltipQueryResponse>> Handle(GetDatabaseTooltipQuery request, CancellationToken cancellationToken)
    {
        var expandedDatasource = await this.unitOfWork.DataSourcesRepository.GetByIdAsync(request.ObjectId, cancellationToken);

        // If the badge query does not succeed, the tooltip falls back to an empty badge array
        // rather than failing.
        var badges = await this.mediator.Send(new GetBadgesForObjectTooltipQuery(request.ObjectId, ObjectType.Database), cancellationToken);

        // Type comes from the record's Class alone, while SubType combines Class with Type. The
        // response converts implicitly to a successful Result when it is returned.
        GetDatabaseTooltipQueryResponse response = new()
        {
            DisplayName = expandedDatasource.Title,
            Description = expandedDatasource.DescriptionPlain,
            Badges = badges.IsSuccess ? badges.Value : Array.Empty<Persistence.Features.Badges.Models.BadgeTooltipItemDTO>(),
            Type = ClassService.GetClass(expandedDatasource.Class),
            SubType = Common.Tools.TypeService.GetType(expandedDatasource.Class, expandedDatasource.Type),
        };

        return response;
    }
}
