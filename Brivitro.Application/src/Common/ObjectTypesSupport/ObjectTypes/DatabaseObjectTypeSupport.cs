/*
 * Adds the IFeedbackSupport marker to the shared database type, with no members.
 */
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class DatabaseObjectTypeSupport : DatabaseObjectTypeSupportShared, IFeedbackSupport
{
}
