/*
 * Adds only the feedback interface to the shared domain type support.
 */
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes
{
    public class DomainObjectTypeSupport : DomainObjectTypeSupportShared, IFeedbackSupport
    {
    }
}
