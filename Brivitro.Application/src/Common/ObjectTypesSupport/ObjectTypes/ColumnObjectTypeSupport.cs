/*
 * Marks the shared column type with IFeedbackSupport and adds nothing else.
 */
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class ColumnObjectTypeSupport : ColumnObjectTypeSupportShared, IFeedbackSupport
{
}
