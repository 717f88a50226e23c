using Brivitro.DBTConnector.Enums;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Model.Enums
{
    public static class ObjectTypeEnum
    {
        /// <summary>
        /// Only View maps to View; Table and every other node type map to Table.
        /// </summary>
        public static ObjectType NodeTypeToObjectType(NodeTypeEnum.NodeType nodeType)
        {
            switch (nodeType)
            {
                case NodeTypeEnum.NodeType.Table:
                    return ObjectType.Table;
                case NodeTypeEnum.NodeType.View:
                    return ObjectType.View;
                default:
                    return ObjectType.Table;
            }
        }
    }
}
