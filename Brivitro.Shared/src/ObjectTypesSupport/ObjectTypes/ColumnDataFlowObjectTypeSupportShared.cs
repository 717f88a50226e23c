/*
 * Describes the column data flow object type to shared code: its enum value, its type code string
 * and its storage table name, with all other members taken unchanged from
 * BaseObjectTypeSupportShared.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class ColumnDataFlowObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared
    {
        public override SharedObjectTypeEnum.ObjectType ObjectType { get { return SharedObjectTypeEnum.ObjectType.ColumnDataFlow; } }
        /// <summary>
        /// Returns the instance itself, since this class is its own shared description.
        /// </summary>
        public override IObjectTypeSupportShared SharedObjectTypeSupport { get { return this; } }

        public override string TypeString
        {
            get
            {
                return "COLUMN_DATA_FLOW";
            }
        }

        public override string TableName
        {
            get
            {
                // Table name for column data flows; this class does not give a menu label or a web
                // catalog folder.
                return "data_columns_flows";
            }
        }
    }
}
