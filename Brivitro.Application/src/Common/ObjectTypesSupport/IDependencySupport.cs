/*
 * Gives an object type a sort position paired with its type string.
 */
namespace Brivitro.Application.Common.ObjectTypesSupport;

public interface IDependencySupport
{
    public int DependencySortPosition { get; }

    public string TypeString { get; }
}
