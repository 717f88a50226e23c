/*
 * Carries two status ids: the one to delete and StatusIdToMap.
 */
namespace Brivitro.Application.Features.Workflows.Models.Commands;

public class DeleteStatusCommand
{
    public int StatusIdToDelete { get; set; }
    public int StatusIdToMap { get; set; }
}
