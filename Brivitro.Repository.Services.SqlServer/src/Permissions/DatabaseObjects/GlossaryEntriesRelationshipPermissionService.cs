/*
 * Permission checks for relationships of glossary entries, handing the glossary entry permission
 * service to the shared relationship base class.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects;

public class GlossaryEntriesRelationshipPermissionService : RelationshipsPermissionService, IGlossaryEntriesRelationshipPermissionService
{
  public GlossaryEntriesRelationshipPermissionService(IGlossaryEntriesPermissionService permittedObjectService) : base(permittedObjectService)
  {
  }
}
