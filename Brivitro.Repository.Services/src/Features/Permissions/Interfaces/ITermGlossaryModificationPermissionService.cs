namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

/// <summary>
/// Role actions checked over the glossaries (data sources) that a term is moved between.
/// </summary>
public interface ITermGlossaryModificationPermissionService : IRelationshipPermissionService
{
}
