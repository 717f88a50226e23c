/*
 * Gives the portal dashboard type only its enum value and type string; every other property keeps
 * its base default.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class PortalDashboardObjectTypeSupportShared: BaseObjectTypeSupportShared
{
    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.PortalDashboard;
    public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
    public override string TypeString => "PORTAL_DASHBOARD";
}
