/*
 * Describes the column primary key object type: it supplies its enum value and returns itself as
 * the shared support, with a null type code string.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
     public class ColumnPKObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared
    {
        public override SharedObjectTypeEnum.ObjectType ObjectType { get { return SharedObjectTypeEnum.ObjectType.ColumnPK; } }
        public override IObjectTypeSupportShared SharedObjectTypeSupport { get { return this; } }

        public override string TypeString
        {
            get
            {
                // No type code string; callers reading TypeString for this type get null and must
                // handle it.
                return null;
            }
        }
    }
}
