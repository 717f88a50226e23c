/*
 * Describes the portal dashboard visualization object type: only its enum value, its type code
 * string and itself as the shared support are set, and everything else comes from the base.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
     public class DashboardVisualizationObjectTypeSupportShared : BaseObjectTypeSupportShared
    {
        public override SharedObjectTypeEnum.ObjectType ObjectType { get { return SharedObjectTypeEnum.ObjectType.PortalDashboardVisualization; } }
        /// <summary>
        /// The class gets IObjectTypeSupportShared through its base, so it can return itself here
        /// without listing the interface.
        /// </summary>
        public override IObjectTypeSupportShared SharedObjectTypeSupport { get { return this; } }

        public override string TypeString
        {
            get
            {
                return "PORTAL_DASHBOARD_VISUALIZATION";
            }
        }
    }
}
