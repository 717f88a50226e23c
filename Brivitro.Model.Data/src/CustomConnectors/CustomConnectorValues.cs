namespace Brivitro.Model.Data.CustomConnectors;

/// <summary>
/// Represents custom connector configuration values containing the connector ID, 
/// flag indicating whether it is a custom connector, and the path information.
/// </summary>
public class CustomConnectorValues
{
    /// <summary>
    /// Gets the identifier of the custom connector (null if not a custom connector).
    /// </summary>
    public int? Id { get; }
    
    /// <summary>
    /// Gets a value indicating whether this is a custom connector.
    /// </summary>
    public bool IsCustomConnector { get; }
    
    /// <summary>
    /// Gets the path information for the custom connector.
    /// </summary>
    public string Path { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="CustomConnectorValues"/> class.
    /// </summary>
    /// <param name="id">The identifier of the custom connector (null if not a custom connector).</param>
    /// <param name="isCustomConnector">A value indicating whether this is a custom connector.</param>
    /// <param name="path">The path information for the custom connector.</param>
    public CustomConnectorValues(int? id, bool isCustomConnector, string path)
    {
        // The id and the flag are passed independently, and nothing here requires Id to be null
        // when IsCustomConnector is false.
        Id = id;
        IsCustomConnector = isCustomConnector;
        Path = path;
    }
}
