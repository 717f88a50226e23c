/*
 * Guards procedure schema-update endpoints by handing the procedure entity permission service and
 * the single SchemaChangesView action to BasePermissionAttribute.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class ProcedureSchemaUpdatesViewAttribute : BasePermissionAttribute
{
    /// <summary>
    /// This body runs after the base constructor, so the idParam it sets replaces the value the
    /// base assigned.
    /// </summary>
    public ProcedureSchemaUpdatesViewAttribute(IProcedureEntityPermissionService schemaUpdatePermissionService)
        : base(schemaUpdatePermissionService,
            new[] { RoleActionType.RoleAction.SchemaChangesView })
    {
        // The only difference from ProcedureEntitySchemaChangesViewAttribute: the id is expected
        // under objectId.
        idParam = "objectId";
    }
}
