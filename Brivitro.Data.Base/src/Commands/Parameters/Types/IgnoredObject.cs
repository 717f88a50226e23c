using Brivitro.Model.Data.IgnoredObjects;

namespace Brivitro.Data.Base.Commands.Parameters.Types;

/// <summary>
/// An object that the import leaves out, named by database, schema, name and type.
/// </summary>
public class IgnoredObject : IIgnoredObject
{
    public int DatabaseId { get; set; }
    public string Schema { get; set; }
    public string Name { get; set; }
    public string ObjectType { get; set; }
    public string ExternalId { get; set; }
}
