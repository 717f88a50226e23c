using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.CustomConnectors;

/// <summary>
/// Represents a custom connector object that defines custom data source connectivity.
/// </summary>
public class CustomConnectorObject : IInitializable, IId
{
    /// <summary>
    /// Gets or sets the unique identifier of the custom connector.
    /// </summary>
    public int Id { get; set; }
    
    /// <summary>
    /// Gets or sets the name of the custom connector.
    /// </summary>
    public string Name { get; set; }
    
    /// <summary>
    /// Gets or sets the type classification of the connector.
    /// </summary>
    public string Type { get; set; }
    
    /// <summary>
    /// Gets or sets the document content of the connector in byte format.
    /// </summary>
    public byte[] Document { get; set; }
    
    /// <summary>
    /// Gets or sets the user who last modified this connector.
    /// </summary>
    public string ModifiedBy { get; set; }
    
    /// <summary>
    /// Gets or sets the user who created this connector.
    /// </summary>
    public string CreatedBy { get; set; }
    
    /// <summary>
    /// Gets or sets the creation date of the connector.
    /// </summary>
    public DateTime? CreationDate { get; set; }
    
    /// <summary>
    /// Gets or sets the last modification date of the connector.
    /// </summary>
    public DateTime? LastModificationDate { get; set; }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="CustomConnectorObject"/> class.
    /// </summary>
    public CustomConnectorObject()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CustomConnectorObject"/> class from a database data reader.
    /// </summary>
    /// <param name="data">The database data reader containing connector data.</param>
    public CustomConnectorObject(DbDataReader data)
    {
        Initialize(data);
    }

    /// <summary>
    /// Initializes the connector object properties from a database data reader.
    /// </summary>
    /// <param name="data">The database data reader containing connector data.</param>
    public void Initialize(DbDataReader data)
    {
        // Id comes from "custom_connector_id" and serves as the IId key.
        Id = data.Field<int>("custom_connector_id");
        Name = data.Field<string>("name");
        Type = data.Field<string>("type");
        // The value is read as object and cast with as, so a NULL or any value that is not byte[]
        // gives a null Document rather than throwing.
        Document = data.Field<object>("document") as byte[];
        ModifiedBy = data.Field<string>("modified_by");
        // The dates are read as nullable, so a NULL column yields null rather than a default
        // DateTime.
        CreationDate = data.Field<DateTime?>("creation_date");
        CreatedBy = data.Field<string>("created_by");
        LastModificationDate = data.Field<DateTime?>("last_modification_date");
    }
}
