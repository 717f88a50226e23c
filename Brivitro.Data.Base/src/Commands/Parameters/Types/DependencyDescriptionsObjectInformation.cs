namespace Brivitro.Data.Base.Commands.Parameters.Types;

/// <summary>
/// One end of a dependency (the referencing or the referenced object), named by server, database, schema and name.
/// </summary>
public class DependencyDescriptionsObjectInformation
{
    public string Server { get; set; }
    public string Database { get; set; }
    public string Schema { get; set; }
    public string Name { get; set; }
    public string Type { get; set; }
}
