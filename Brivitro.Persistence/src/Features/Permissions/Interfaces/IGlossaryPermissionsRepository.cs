namespace Brivitro.Persistence.Features.Permissions.Interfaces;

/// <summary>
/// Visibility checks for glossaries: a glossary counts as visible when the current user may view it or any of
/// its terms.
/// </summary>
public interface IGlossaryPermissionsRepository : IAssetViewPermissionsRepository
{
}
