/*
 * Decides whether the current user may edit a mapping between a glossary entry and another object,
 * which requires documentation-edit rights on both sides. The object's permission service is
 * picked at runtime from its class name through the object permission factory.
 */
using Brivitro.Application.Features.Permissions.Services;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using System;
using System.Threading.Tasks;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects;

public class EntryMappingPermissionService : IEntryMappingPermissionService
{
  private readonly IObjectPermissionFactory objectPermissionFactory;
  private readonly IGlossaryEntriesPermissionService glossaryEntriesPermissionService;

  public EntryMappingPermissionService(IObjectPermissionFactory objectPermissionFactory, IGlossaryEntriesPermissionService glossaryEntriesPermissionService)
  {
    this.objectPermissionFactory = objectPermissionFactory;
    this.glossaryEntriesPermissionService = glossaryEntriesPermissionService;
  }

  public async Task<bool> IsUserPermittedToEdit(int entryId, int objectId, string objectClass)
  {
    var objectPermission = await objectPermissionFactory.GetService(objectClass).GetObjectPermissionsAsync(objectId);

    // A missing permission set counts as no right, and the glossary side is queried only when the
    // object side passes.
    if (objectPermission is null || objectPermission.DocumentationEdit != 1)
      return false;

    var userGlossaryPermission = await glossaryEntriesPermissionService.GetObjectPermissionsAsync(entryId);

    // A null glossary permission makes the lifted comparison false, so the method returns false.
    return userGlossaryPermission?.DocumentationEdit == 1;
  }
}
