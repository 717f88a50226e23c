using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.CustomConnectors;

/// <summary>
/// Represents a custom connector query object that defines SQL queries for custom data sources.
/// </summary>
public class CustomConnectorQueryObject : IInitializable, IId
{
    /// <summary>
    /// Gets or sets the unique identifier of the custom connector query.
    /// </summary>
    public int Id { get; set; }
    
    /// <summary>
    /// Gets or sets the type of the query.
    /// </summary>
    public string Type { get; set; }
    
    /// <summary>
    /// Gets or sets the SQL query text.
    /// </summary>
    public string Query { get; set; }
    
    /// <summary>
    /// Gets or sets the identifier of the custom connector used to execute this query.
    /// </summary>
    public int CustomConnectorId { get; set; }
    
    /// <summary>
    /// Gets or sets the user who last modified this query.
    /// </summary>
    public string ModifiedBy { get; set; }
    
    /// <summary>
    /// Gets or sets the user who created this query.
    /// </summary>
    public string CreatedBy { get; set; }
    
    /// <summary>
    /// Gets or sets the date when this query was created.
    /// </summary>
    public DateTime? CreationDate { get; set; }
    
    /// <summary>
    /// Gets or sets the date when this query was last modified.
    /// </summary>
    public DateTime? LastModificationDate { get; set; }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="CustomConnectorQueryObject"/> class.
    /// </summary>
    public CustomConnectorQueryObject()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CustomConnectorQueryObject"/> class 
    /// from a database data reader.
    /// </summary>
    /// <param name="data">The database data reader containing the query data.</param>
    public CustomConnectorQueryObject(DbDataReader data)
    {
        Initialize(data);
    }

    /// <summary>
    /// Initializes the object properties from a database data reader.
    /// </summary>
    /// <param name="data">The database data reader containing the query data.</param>
    public void Initialize(DbDataReader data)
    {
        // Id comes from "custom_connector_query_id", while CustomConnectorId holds the owning
        // connector's key.
        Id = data.Field<int>("custom_connector_query_id");
        Type = data.Field<string>("type");
        Query = data.Field<string>("query");
        // This is read as a non-nullable int, so every query row must carry a connector id.
        CustomConnectorId = data.Field<int>("custom_connector_id");
        ModifiedBy = data.Field<string>("modified_by");
        // The dates are read as nullable, so a NULL column yields null.
        CreationDate = data.Field<DateTime?>("creation_date");
        CreatedBy = data.Field<string>("created_by");
        LastModificationDate = data.Field<DateTime?>("last_modification_date");
    }
}
