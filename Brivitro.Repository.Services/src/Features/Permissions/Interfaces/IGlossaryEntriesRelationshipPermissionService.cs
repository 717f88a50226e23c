namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

/// <summary>
/// Role actions checked over every glossary entry that a relationship joins.
/// </summary>
public interface IGlossaryEntriesRelationshipPermissionService : IRelationshipPermissionService
{
}
