/*
 * Adds only the feedback interface to the shared reporting type support, with no members.
 */
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes
{
    public class ReportingObjectTypeSupport : ReportingObjectTypeSupportShared, IFeedbackSupport
    {
    }
}
