/*
 * Holds a process-wide, replaceable strategy that supplies the object-type registry, starting
 * filled; SetStrategy swaps it for all callers, and null makes ObjectTypes null.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport;

public static class ObjectTypesStrategy
{
    private static IObjectTypesStrategy strategy = new DefaultObjectTypesStrategy(true);

    public static Dictionary<SharedObjectTypeEnum.ObjectType, IObjectTypeSupportShared> ObjectTypes
        => strategy?.ObjectTypes;

    public static void SetStrategy(IObjectTypesStrategy strategy)
    {
        ObjectTypesStrategy.strategy = strategy;
    }
}
