/*
 * Pairs an object type's type string with its sort position among relationship object types.
 */
namespace Brivitro.Application.Common.ObjectTypesSupport;

public interface IRelationshipSupport
{
    int RelationshipObjectTypeSortPosition { get; }

    string TypeString { get; }
}
