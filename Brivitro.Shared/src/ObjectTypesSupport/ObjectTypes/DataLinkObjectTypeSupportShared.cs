/*
 * Describes the data link object type: it supplies its enum value, a menu label and itself as the
 * shared support, and returns null for the type code string, so every other trait comes from the
 * base class.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class DataLinkObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared
    {
        #region members

        private const string DATALINK_MENU_STRING = "Data links";
        #endregion

        public override SharedObjectTypeEnum.ObjectType ObjectType
        {
            get
            {
                return SharedObjectTypeEnum.ObjectType.DataLink;
            }
        }
        public override IObjectTypeSupportShared SharedObjectTypeSupport
        {
            get
            {
                return this;
            }
        }
        public override string TypeString
        {
            get
            {
                // Null type code string; code using TypeString must expect null for data links.
                return null;
            }
        }

        public override string MenuString
        {
            get
            {
                return DATALINK_MENU_STRING;
            }
        }
    }
}
