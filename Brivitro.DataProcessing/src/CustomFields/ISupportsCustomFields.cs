/*
 * Contract for objects carrying a settable custom field container and an optional object type.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.DataProcessing.CustomFields
{
    public interface ISupportsCustomFields
    {
        CustomFieldContainer CustomFields { get; set; }

        SharedObjectTypeEnum.ObjectType? ObjectTypeValue { get; }
    }
}
