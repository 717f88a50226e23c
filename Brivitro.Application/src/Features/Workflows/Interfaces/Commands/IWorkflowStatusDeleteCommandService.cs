using Brivitro.Application.Features.Workflows.Models.Commands;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Workflows.Interfaces.Commands;

/// <summary>
/// Takes a command and a required token, and returns no value.
/// </summary>
public interface IWorkflowStatusDeleteCommandService
{
    /// <summary>
    /// Deletes a status from the database.
    /// </summary>
    Task DeleteStatus(DeleteStatusCommand deleteStatusCommad, CancellationToken ct);
}
