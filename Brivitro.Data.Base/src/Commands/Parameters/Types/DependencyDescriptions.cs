/*
 * Describes one dependency between a referencing and a referenced object in a documentation, with
 * its description text and optional ordinal position.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class DependencyDescriptions
{
    public int? Id { get; set; }
    public int DocumentationId { get; set; }

    public DependencyDescriptionsObjectInformation ReferencingObject { get; set; }
    public DependencyDescriptionsObjectInformation ReferencedObject { get; set; }

    public bool IsDescriptionForUsesDependency { get; set; }
    public string Description { get; set; }
    public int? OrdinalPosition { get; set; }
}
