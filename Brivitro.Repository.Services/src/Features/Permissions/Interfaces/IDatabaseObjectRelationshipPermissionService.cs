namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

/// <summary>
/// Role actions checked over every table that a relationship joins.
/// </summary>
public interface IDatabaseObjectRelationshipPermissionService : IRelationshipPermissionService
{
}
