/*
 * Builds the tooltip for one parameter. The handler loads the parameter together with its
 * procedure and that procedure's database. It then sends a separate badge query for the same id
 * and type through the mediator. Finally it combines the parameter's own fields with two
 * references: the procedure that owns it and the database behind that procedure. A badge query
 * that fails does not fail the tooltip.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.Tooltips.Models;
using Brivitro.Application.Features.Tooltips.Queries.GetBadgesForObjectTooltip;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Shared.Enums;
using MediatR;

namespace Brivitro.Application.Features.Tooltips.Queries.GetParameterTooltip
{
    internal sealed class GetParameterTooltipQueryHandler(
        IUnitOfWork unitOfWork,
        IMediator mediator)
        : IQueryRequestHandler<GetParameterTooltipQuery, GetParameterTooltipQueryResponse>
    {
        public async Task<Result<GetParameterTooltipQueryResponse>> Handle(GetParameterTooltipQuery request, CancellationToken cancellationToken)
        {
            // GetParent and GetDataSource both read Procedure and Procedure.Database from this
            // entity, so the load must bring both relations with it.
            Brivitro.Repository.EntityFrameworkModel.Models.Parameters parameter = await unitOfWork.ParametersRepository.GetWithProcedureAndDatabaseByIdAsync(request.ObjectId, cancellationToken);

            // Badges come from their own query, keyed by the same id with the Parameter type. The
            // result is checked below, so a failure there leaves Badges empty instead of aborting.
            Result<IEnumerable<Persistence.Features.Badges.Models.BadgeTooltipItemDTO>> badgesResult = await mediator.Send(
                new GetBadgesForObjectTooltipQuery(request.ObjectId, SharedObjectTypeEnum.ObjectType.Parameter), cancellationToken);

            TooltipObjectReference parent = GetParent(parameter);
            TooltipObjectReference dataSource = GetDataSource(parameter);

            // The display name uses the parameter's name only, with empty schema and title. Type
            // is fixed to the Parameter class, and SubType is picked by ParameterMode.
            GetParameterTooltipQueryResponse response = new GetParameterTooltipQueryResponse()
            {
                DisplayName = DisplayNameTool.CreateDisplayName(string.Empty, parameter.Name, string.Empty),
                Badges = badgesResult.IsSuccess ? badgesResult.Value : Array.Empty<Persistence.Features.Badges.Models.BadgeTooltipItemDTO>(),
                Parent = parent,
                DataSource = dataSource,
                Type = ClassService.GetClass(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Parameter)),
                SubType = TypeService.GetType(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Parameter), parameter.ParameterMode),
                Description = parameter.Description,
                Source = parameter.Source
            };

            // The handler returns the bare response, which relies on an implicit conversion to
            // Result<GetParameterTooltipQueryResponse>.
            return response;
        }

        /// <summary>
        /// Points at the database through the procedure: the id is the procedure's DatabaseId, the
        /// label is the database Title, and class and type come from the database's Class and Type.
        /// </summary>
        private TooltipObjectReference? GetDataSource(Brivitro.Repository.EntityFrameworkModel.Models.Parameters parameter)
        {
            return new TooltipObjectReference(
                parameter.Procedure!.DatabaseId,
                parameter.Procedure.Database!.Title,
                ClassService.GetClass(parameter.Procedure.Database.Class),
                TypeService.GetType(parameter.Procedure.Database.Class, parameter.Procedure.Database.Type));
        }
        /// <summary>
        /// Points at the owning procedure. Its display name is built from schema, name and title,
        /// and its class and subtype come from its ObjectType and Subtype.
        /// </summary>
        private TooltipObjectReference? GetParent(Brivitro.Repository.EntityFrameworkModel.Models.Parameters parameter)
        {
            return new TooltipObjectReference(
                parameter.Procedure!.Id,
                DisplayNameTool.CreateDisplayName(
                    parameter.Procedure.Schema,
                    parameter.Procedure.Name,
                    parameter.Procedure.Title
                ),
                ClassService.GetClass(parameter.Procedure.ObjectType),
                TypeService.GetType(parameter.Procedure.ObjectType, parameter.Procedure.Subtype)
            );
        }
    }
}
