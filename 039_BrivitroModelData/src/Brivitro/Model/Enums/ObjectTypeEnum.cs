using Brivitro.Shared.Enums;

namespace Brivitro.Model.Enums
{
    public class ObjectTypeEnum : SharedObjectTypeEnum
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
