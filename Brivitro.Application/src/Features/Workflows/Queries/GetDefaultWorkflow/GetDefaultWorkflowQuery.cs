/*
 * Declares an empty mediator query whose result is the default workflow settings as a
 * WorkflowSettingsDTO.
 */
using Brivitro.Application.Common.Interfaces;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Workflows.Models.DTO;
using Brivitro.Persistence.Common.Models;
using MediatR;

namespace Brivitro.Application.Features.Workflows.Queries.GetDefaultWorkflow
{
    public class GetDefaultWorkflowQuery : IQueryRequest<WorkflowSettingsDTO> {}
}
