/*
 * Declares the term glossary modification permission service, which adds no logic and takes all
 * behavior from RelationshipsPermissionService, passing along the injected
 * IDatabasePermissionService.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects;

public class TermGlossaryModificationPermissionService : RelationshipsPermissionService, ITermGlossaryModificationPermissionService
{
    public TermGlossaryModificationPermissionService(IDatabasePermissionService permittedObjectService) : base(permittedObjectService)
    {

    }
}
