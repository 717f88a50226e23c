/*
 * Reuses the shared parameter type support unchanged, with no interfaces added.
 */
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes
{
    public class ParameterObjectTypeSupport : ParameterObjectTypeSupportShared
    {
    }
}
