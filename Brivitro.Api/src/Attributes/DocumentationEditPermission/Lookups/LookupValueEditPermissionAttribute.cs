/*
 * Guards edits of a single lookup value by checking DocumentationEdit on the lookup that owns it.
 * HasPermission maps the incoming value id to its lookup id through the lookup value service, then
 * runs the base check on that lookup id.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Lookups.Interfaces;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.Lookups;

public class LookupValueEditPermissionAttribute : BasePermissionAttribute
{
    private readonly ILookupValueService lookupValueService;

    public LookupValueEditPermissionAttribute(ILookupsPermissionService lookupPermissionService, ILookupValueService lookupValueService) : base(lookupPermissionService, RoleActionType.RoleAction.DocumentationEdit)
    {
        this.lookupValueService = lookupValueService;
    }

    protected override async Task<bool> HasPermission(int id)
    {
        int lookupId = await lookupValueService.GetLookupId(id);
        return await base.HasPermission(lookupId);
    }
}
