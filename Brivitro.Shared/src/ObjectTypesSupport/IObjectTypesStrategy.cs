/*
 * Exposes object type support keyed by ObjectType, along with InitializeObjectTypesSupport, whose
 * effect is left to the implementers.
 */
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.Shared.ObjectTypesSupport
{
    public interface IObjectTypesStrategy
    {
        Dictionary<SharedObjectTypeEnum.ObjectType, IObjectTypeSupportShared> ObjectTypes { get; }
        void InitializeObjectTypesSupport();
    }
}
