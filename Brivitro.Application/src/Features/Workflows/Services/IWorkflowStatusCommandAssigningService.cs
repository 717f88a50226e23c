/*
 * Declares an async operation that applies a SetStatusCommand and returns a
 * SetStatusCommandResponse.
 */
using Brivitro.Application.Features.Workflows.Models.Commands;

namespace Brivitro.Application.Features.Workflows.Services;

public interface IWorkflowStatusCommandAssigningService
{
    Task<SetStatusCommandResponse> SetStatuses(SetStatusCommand cmd);
}
