/*
 * Extends the shared object-type support contract with a read-only node type, which may be null.
 */
using Brivitro.DBTConnector.Enums;
using Brivitro.Model.Enums;
using Brivitro.Shared.ObjectTypesSupport;

namespace Brivitro.Model.ObjectTypesSupport
{
    public interface IObjectTypeNodeTypeSupport : IObjectTypeSupportShared
    {
        NodeTypeEnum.NodeType? NodeType { get; }
    }
}
