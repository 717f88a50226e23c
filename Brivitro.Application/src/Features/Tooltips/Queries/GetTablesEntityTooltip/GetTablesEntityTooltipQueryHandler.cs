/*
 * Builds the tooltip for a table. It loads the table through the data sets repository together
 * with its database, then asks the mediator for the table's badges. Both results are mapped into
 * one response: the table's name, description, type and source, plus a DataSource reference built
 * from the table's Database. Badges are optional, but the table itself must load.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.Tooltips.Models;
using Brivitro.Application.Features.Tooltips.Queries.GetBadgesForObjectTooltip;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using MediatR;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Tooltips.Queries.GetTablesEntityTooltip;

internal sealed class GetTablesEntityTooltipQueryHandler : IQueryRequestHandler<GetTablesEntityTooltipQuery, GetTablesEntityTooltipQueryResponse>
{
    private readonly IUnitOfWork UnitOfWork;
    private readonly IMediator Mediator;

    public GetTablesEntityTooltipQueryHandler(IUnitOfWork unitOfWork, IMediator mediator)
    {
        UnitOfWork = unitOfWork;
        Mediator = mediator;
    }
    public async Task<Result<GetTablesEntityTooltipQueryResponse>> Handle(GetTablesEntityTooltipQuery request, CancellationToken cancellationToken)
    {
        // Tables come from DataSetsRepository. They are loaded with their database because
        // GetDataSource reads table.Database.
        Tables table = await UnitOfWork.DataSetsRepository.GetWithDatabaseByIdAsync(request.ObjectId, cancellationToken);
        // The badges are requested with the Table object type. If the lookup returns a failed
        // Result, the response falls back to an empty badge array and the tooltip still succeeds.
        Result<IEnumerable<BadgeTooltipItemDTO>> badgesResponse = await Mediator.Send(new GetBadgesForObjectTooltipQuery(ObjectId: request.ObjectId, ObjectType: Shared.Enums.SharedObjectTypeEnum.ObjectType.Table), cancellationToken);
        TooltipObjectReference dataSource = GetDataSource(table);

        return new GetTablesEntityTooltipQueryResponse()
        {
            DisplayName = DisplayNameTool.CreateDisplayName(table.Schema, table.Name, table.Title, false),
            Description = table.DescriptionPlain,
            Badges = badgesResponse.IsSuccess ? badgesResponse.Value : Array.Empty<BadgeTooltipItemDTO>(),
            DataSource = dataSource,
            Type = ClassService.GetClass(table.ObjectType),
            SubType = TypeService.GetType(table.ObjectType, table.Subtype),
            Source = table.Source,
        };
    }

    /// <summary>
    /// Describes the table's Database as a tooltip reference with its id and title. Type and
    /// SubType come from Database.Class and Database.Type through the same services used for the
    /// table's own type.
    /// </summary>
    private TooltipObjectReference GetDataSource(Tables table)
    {
        return new TooltipObjectReference(
            Id: table.Database.DatabaseId,
            DisplayName: table.Database.Title,
            Type: ClassService.GetClass(table.Database.Class),
            SubType: TypeService.GetType(table.Database.Class, table.Database.Type)
        );
    }
}
