/*
 * Permission checks for relationships between database objects, handing the table-entity
 * permission service to the shared relationship base class.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects;

public class DatabaseObjectRelationshipPermissionService : RelationshipsPermissionService, IDatabaseObjectRelationshipPermissionService
{
  public DatabaseObjectRelationshipPermissionService(ITableEntityPermissionService permittedObjectService) : base(permittedObjectService)
  {
  }
}
