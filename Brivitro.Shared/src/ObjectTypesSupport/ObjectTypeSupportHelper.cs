/*
 * Extension method that reads the shared support object for an enum value from
 * ObjectTypesStrategy.ObjectTypes, instead of building a new one.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport
{
    public static class ObjectTypeSupportHelper
    {
        public static IObjectTypeSupportShared GetSharedSupport(
            this SharedObjectTypeEnum.ObjectType objectType) =>
            ObjectTypesStrategy.ObjectTypes[objectType];
    }
}
