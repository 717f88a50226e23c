/*
 * Builds the tooltip for a report. It loads the report together with its database, then asks the
 * mediator for the report's badges. Both results are mapped into one response: the report's own
 * name, description, type and source, plus a DataSource reference built from the report's
 * Database. Badges are optional, but the report itself must load.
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
using ReportEntity = Brivitro.Repository.EntityFrameworkModel.Models.Reports;

namespace Brivitro.Application.Features.Tooltips.Queries.GetReportEntityTooltip;

internal sealed class GetReportEntityTooltipQueryHandler : IQueryRequestHandler<GetReportEntityTooltipQuery, GetReportEntityTooltipQueryResponse>
{
    private readonly IUnitOfWork UnitOfWork;
    private readonly IMediator Mediator;

    public GetReportEntityTooltipQueryHandler(IUnitOfWork unitOfWork, IMediator mediator)
    {
        UnitOfWork = unitOfWork;
        Mediator = mediator;
    }
    public async Task<Result<GetReportEntityTooltipQueryResponse>> Handle(GetReportEntityTooltipQuery request, CancellationToken cancellationToken)
    {
        // GetDataSource reads report.Database, so the report is loaded through the call that also
        // brings in its database.
        ReportEntity report = await UnitOfWork.ReportsRepository.GetWithDataSourceByIdAsync(request.ObjectId, cancellationToken);
        // The badge lookup goes through the mediator as a separate query with the same id and the
        // Report type. If it returns a failed Result, the tooltip does not fail; the Badges line
        // below substitutes an empty array.
        Result<IEnumerable<BadgeTooltipItemDTO>> badgesResponse = await Mediator.Send(new GetBadgesForObjectTooltipQuery(ObjectId: request.ObjectId, ObjectType: Shared.Enums.SharedObjectTypeEnum.ObjectType.Report), cancellationToken);
        TooltipObjectReference dataSource = GetDataSource(report);

        return new GetReportEntityTooltipQueryResponse()
        {
            DisplayName = DisplayNameTool.CreateDisplayName(report.Schema, report.Name, report.Title, false),
            Description = report.DescriptionPlain,
            Badges = badgesResponse.IsSuccess ? badgesResponse.Value : Array.Empty<BadgeTooltipItemDTO>(),
            DataSource = dataSource,
            Type = ClassService.GetClass(report.ObjectType),
            SubType = TypeService.GetType(report.ObjectType, report.Subtype),
            Source = report.Source,
        };
    }

    /// <summary>
    /// Turns the report's Database into a tooltip reference with the database id and title. Its
    /// Type and SubType are derived from Database.Class and Database.Type through the same
    /// ClassService and TypeService calls used for the report itself.
    /// </summary>
    private TooltipObjectReference GetDataSource(ReportEntity report)
    {
        return new TooltipObjectReference(
            Id: report.Database.DatabaseId,
            DisplayName: report.Database.Title,
            Type: ClassService.GetClass(report.Database.Class),
            SubType: TypeService.GetType(report.Database.Class, report.Database.Type)
        );
    }
}
