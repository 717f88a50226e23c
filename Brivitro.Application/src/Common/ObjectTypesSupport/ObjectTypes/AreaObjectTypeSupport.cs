/*
 * Adds only the IFeedbackSupport marker to the shared area type.
 */
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class AreaObjectTypeSupport : AreaObjectTypeSupportShared, IFeedbackSupport
{
}
