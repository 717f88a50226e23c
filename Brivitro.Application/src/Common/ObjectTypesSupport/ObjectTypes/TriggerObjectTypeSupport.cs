/*
 * Gives triggers feedback and dependency support, sets dependency position 5, and overrides the
 * shared class so that HasDependencies reports true.
 */
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class TriggerObjectTypeSupport : TriggerObjectTypeSupportShared, IFeedbackSupport, IDependencySupport
{
    public int DependencySortPosition => 5;
    public override bool HasDependencies => true;
}
