/*
 * Builds on ObjectIdDescription, adding title, location and object type strings to its two
 * descriptions.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class ObjectIdTypeTitleDescription : ObjectIdDescription
{
    public string Title { get; set; }
    public string Location { get; set; }
    public string ObjectType { get; set; }
}
