using Brivitro.Repository.Services.Helpers;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services;

public partial class GlossaryEntriesService
{
    // Reads the action lists of the terms' permission rows (GetAvailableActionsAsync).
    private readonly RoleActionsTransformer roleActionsTransformer = new();
}
