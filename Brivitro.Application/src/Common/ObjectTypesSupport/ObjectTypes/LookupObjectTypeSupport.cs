/*
 * Adds only the feedback interface to the shared lookup type support.
 */
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes
{
    public class LookupObjectTypeSupport : LookupObjectTypeSupportShared, IFeedbackSupport
    {
    }
}
