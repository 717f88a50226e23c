/*
 * Builds the column tooltip by loading the column with its table or report and their database,
 * then getting badges through a separate mediator query. It then derives the parent and
 * data-source references from whichever container holds the column. GetParent and GetDataSource
 * follow one rule: a column without a TableId belongs to a report, and any other column belongs to
 * a table. The response is returned directly and converted implicitly to a successful Result.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence;
using MediatR;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.Tooltips.Models;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Tooltips.Queries.GetBadgesForObjectTooltip;
using System;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Application.Features.Tooltips.Queries.GetColumnTooltip;

internal sealed class GetColumnTooltipQueryHandler : IQueryRequestHandler<GetColumnTooltipQuery, GetColumnTooltipQueryResponse>
{
    private IUnitOfWork unitOfWork;
    private IMediator mediator;

    public GetColumnTooltipQueryHandler(IUnitOfWork unitOfWork, IMediator mediator)
    {
        this.unitOfWork = unitOfWork;
        this.mediator = mediator;
    }

    public async Task<Result<GetColumnTooltipQueryResponse>> Handle(GetColumnTooltipQuery request, CancellationToken cancellationToken)
    {
        var column = await this.unitOfWork.ColumnsRepository
            .GetWithTableReportAndDatabaseByIdAsync(request.ObjectId, cancellationToken);

        // Badges come from their own query. If that result is not a success, the tooltip is still
        // built, with an empty badge array instead of failing.
        var badges = await this.mediator.Send(new GetBadgesForObjectTooltipQuery(request.ObjectId, ObjectType.Column), cancellationToken);

        TooltipObjectReference parent = GetParent(column);
        TooltipObjectReference dataSource = GetDataSource(column);

        // The column's display name is built with an empty schema, while parents pass their
        // schema. Type and SubType are both keyed by the Column type string, and SubType is
        // further narrowed by the column's ItemType.
        GetColumnTooltipQueryResponse response = new()
        {
            DisplayName = DisplayNameTool.CreateDisplayName(string.Empty, column.Name, column.Title, false),
            Parent = parent,
            DataSource = dataSource,
            Description = column.Description,
            Badges = badges.IsSuccess ? badges.Value : Array.Empty<Persistence.Features.Badges.Models.BadgeTooltipItemDTO>(),
            Type = ClassService.GetClass(TypeToString(ObjectType.Column)),
            SubType = Common.Tools.TypeService.GetType(TypeToString(ObjectType.Column), column.ItemType),
            Source = column.Source,
        };

        return response;
    }

    /// <summary>
    /// Returns the database behind the column's container: the report's database when TableId is
    /// null, and the table's database otherwise. The matching navigation, Report or Table and its
    /// Database, must be loaded, because both are dereferenced here.
    /// </summary>
    private TooltipObjectReference GetDataSource(Repository.EntityFrameworkModel.Models.Columns column)
    {
        if (!column.TableId.HasValue)
        {
            return new TooltipObjectReference(column.Report.DatabaseId, column.Report.Database.Title,
                ClassService.GetClass(column.Report.Database.Class), Common.Tools.TypeService.GetType(column.Report.Database.Class, column.Report.Database.Type));
        }

        return new TooltipObjectReference(column.Table.DatabaseId, column.Table.Database.Title,
            ClassService.GetClass(column.Table.Database.Class), Common.Tools.TypeService.GetType(column.Table.Database.Class, column.Table.Database.Type));
    }

    /// <summary>
    /// Returns the column's direct container as a reference. A column without a TableId gets the
    /// report, with its schema-qualified display name and its ObjectType and Subtype. Any other
    /// column gets the table, built from the same fields.
    /// </summary>
    private TooltipObjectReference GetParent(Repository.EntityFrameworkModel.Models.Columns column)
    {
        if (!column.TableId.HasValue)
        {
            return new TooltipObjectReference(column.Report.Id, DisplayNameTool.CreateDisplayName(column.Report.Schema, column.Report.Name, column.Report.Title, false),
                ClassService.GetClass(column.Report.ObjectType), Common.Tools.TypeService.GetType(column.Report.ObjectType, column.Report.Subtype));
        }

        return new TooltipObjectReference(column.Table.Id, DisplayNameTool.CreateDisplayName(column.Table.Schema, column.Table.Name, column.Table.Title, false),
            ClassService.GetClass(column.Table.ObjectType), Common.Tools.TypeService.GetType(column.Table.ObjectType, column.Table.Subtype));
    }
}
