using Brivitro.DBTConnector.Enums;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Model.Enums
{
    public static class ObjectTypeEnum
    {
        /// <summary>
        /// dbt node types carry no view/table kind: every node type maps to Table.
        /// </summary>
        public static ObjectType NodeTypeToObjectType(NodeTypeEnum.NodeType nodeType)
        {
            switch (nodeType)
            {
                default:
                    return ObjectType.Table;
            }
        }
    }
}
