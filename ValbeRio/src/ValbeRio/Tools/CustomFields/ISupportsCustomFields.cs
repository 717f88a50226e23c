/*
 * Contract for objects that carry a custom field container and may report an object type.
 */
using ValbeRio.Enums;


namespace ValbeRio.Tools.CustomFields
{
    public interface ISupportsCustomFields
    {
        CustomFieldContainer CustomFields { get; set; }
        ObjectTypeEnum.ObjectType? ObjectTypeValue { get; }
    }
}
