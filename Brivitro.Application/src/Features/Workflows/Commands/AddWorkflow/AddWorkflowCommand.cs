/*
 * Command carrying a new workflow's name and its status definitions, sent through MediatR and
 * answered with a Result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Workflows.Models.DTO;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using MediatR;

namespace Brivitro.Application.Features.Workflows.Commands.AddWorkflow;

public class AddWorkflowCommand: ICommandRequest, IRequest<Result>
{
    public string Name { get; set; }

    public IEnumerable<StatusDTO> Statuses { get; set; }
}
