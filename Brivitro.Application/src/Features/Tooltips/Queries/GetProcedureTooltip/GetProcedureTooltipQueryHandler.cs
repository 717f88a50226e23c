/*
 * Builds the tooltip for one procedure. The handler loads the procedure with its data source and
 * sends a separate badge query for the same id and type. It then fills the response from the
 * procedure's own fields plus a reference to its database. A missing database yields a null
 * DataSource, and a failed badge query yields an empty badge list.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.Tooltips.Models;
using Brivitro.Application.Features.Tooltips.Queries.GetBadgesForObjectTooltip;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Shared.Enums;
using MediatR;

namespace Brivitro.Application.Features.Tooltips.Queries.GetProcedureTooltip
{
    internal sealed class GetProcedureTooltipQueryHandler(
        IUnitOfWork unitOfWork,
        IMediator mediator)
        : IQueryRequestHandler<GetProcedureTooltipQuery, GetProcedureTooltipQueryResponse>
    {
        public async Task<Result<GetProcedureTooltipQueryResponse>> Handle(GetProcedureTooltipQuery request, CancellationToken cancellationToken)
        {
            // The load includes the data source so that GetDataSource can read procedure.Database.
            Brivitro.Repository.EntityFrameworkModel.Models.Procedures procedure = await unitOfWork.ProceduresRepository.GetWithDataSourceByIdAsync(request.ObjectId, cancellationToken);

            Result<IEnumerable<Persistence.Features.Badges.Models.BadgeTooltipItemDTO>> badgesResult = await mediator.Send(
                new GetBadgesForObjectTooltipQuery(request.ObjectId, SharedObjectTypeEnum.ObjectType.Procedure),
                cancellationToken);

            // This may be null when the procedure has no database attached.
            TooltipObjectReference dataSource = GetDataSource(procedure);

            GetProcedureTooltipQueryResponse response = new GetProcedureTooltipQueryResponse
            {
                DisplayName = DisplayNameTool.CreateDisplayName(procedure.Schema, procedure.Name, procedure.Title),
                Badges = badgesResult.IsSuccess ? badgesResult.Value : Array.Empty<Persistence.Features.Badges.Models.BadgeTooltipItemDTO>(),
                DataSource = dataSource,
                Type = ClassService.GetClass(procedure.ObjectType),
                SubType = TypeService.GetType(procedure.ObjectType, procedure.Subtype),
                Description = procedure.DescriptionPlain,
                Source = procedure.Source
            };

            return response;
        }

        private TooltipObjectReference? GetDataSource(Brivitro.Repository.EntityFrameworkModel.Models.Procedures procedure)
        {
            // A procedure without a database gets a null DataSource instead of a dereference
            // failure.
            if (procedure.Database == null)
            {
                return null;
            }

            return new TooltipObjectReference(
                procedure.Database.DatabaseId,
                procedure.Database.Title,
                ClassService.GetClass(procedure.Database.Class),
                TypeService.GetType(procedure.Database.Class, procedure.Database.Type));
        }
    }
}
