/*
 * Builds a trigger's tooltip by loading the trigger together with its table and database, then
 * fetching its badges through the mediator. The table becomes Parent and the database becomes
 * DataSource. GetParent and GetDataSource read trigger.Table and trigger.Table.Database directly,
 * so both of them depend on the repository call having loaded those navigations.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.Tooltips.Queries.GetBadgesForObjectTooltip;
using Brivitro.Application.Features.Tooltips.Models;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Brivitro.Shared.Enums;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Application.Features.Tooltips.Queries.GetTriggerTooltip;

internal sealed class GetTriggerTooltipQueryHandler(IUnitOfWork unitOfWork, IMediator mediator) : IQueryRequestHandler<GetTriggerTooltipQuery, GetTriggerTooltipQueryResponse>
{
    public async Task<Result<GetTriggerTooltipQueryResponse>> Handle(GetTriggerTooltipQuery request, CancellationToken cancellationToken)
    {
        // The code below dereferences result, result.Table and result.Table.Database without null
        // checks.
        var result = await unitOfWork.TriggersRepository.GetWithDatabaseByIdAsync(request.ObjectId, cancellationToken);
        // Badges come from a separate mediator query that uses the same id and the Trigger object
        // type. Its Result is inspected below rather than passed on.
        var badges = await mediator.Send(new GetBadgesForObjectTooltipQuery(request.ObjectId, SharedObjectTypeEnum.ObjectType.Trigger), cancellationToken);
        var parent = GetParent(result);
        var dataSource = GetDataSource(result);

        // A failed badges result becomes an empty list, so the tooltip is still returned. Type and
        // SubType both come from the trigger's Type, with Subtype used only for SubType. The name
        // is the sole non-empty argument to CreateDisplayName.
        GetTriggerTooltipQueryResponse response = new()
        {
            DisplayName = DisplayNameTool.CreateDisplayName(string.Empty, result.Name, string.Empty, true),
            Description = result.Description,
            Badges = badges.IsSuccess ? badges.Value : [],
            Parent = parent,
            DataSource = dataSource,
            Type = ClassService.GetClass(result.Type),
            SubType = TypeService.GetType(result.Type, result.Subtype, null),
            Source = result.Source,
        };

        return response;
    }

    /// <summary>
    /// Describes the database that owns the trigger's table, using its DatabaseId and Title, and
    /// its Class and Type for the class and subtype.
    /// </summary>
    private TooltipObjectReference GetDataSource(Brivitro.Repository.EntityFrameworkModel.Models.Triggers trigger)
    {
        return new TooltipObjectReference(
            Id:trigger.Table.Database.DatabaseId,
            DisplayName: trigger.Table.Database.Title,
            Type: ClassService.GetClass(trigger.Table.Database.Class),
            SubType: TypeService.GetType(trigger.Table.Database.Class, trigger.Table.Database.Type, null)
        );
    }

    /// <summary>
    /// Describes the trigger's table. Unlike the trigger's own display name, this one is built from
    /// both Table.Name and Table.Title.
    /// </summary>
    private TooltipObjectReference GetParent(Brivitro.Repository.EntityFrameworkModel.Models.Triggers trigger)
    {
        return new TooltipObjectReference(
            Id: trigger.Table.Id,
            DisplayName: DisplayNameTool.CreateDisplayName(string.Empty, trigger.Table.Name, trigger.Table.Title, false),
            Type: ClassService.GetClass(trigger.Table.ObjectType),
            SubType: TypeService.GetType(trigger.Table.ObjectType, trigger.Table.Subtype, null)
        );
    }

}
