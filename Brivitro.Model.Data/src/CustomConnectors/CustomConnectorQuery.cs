using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;
using System.Data.Common;

namespace Brivitro.Model.Data.CustomConnectors;

/// <summary>
/// Represents a query operation for a custom connector with type classification and query content.
/// </summary>
public class CustomConnectorQuery
{
    /// <summary>
    /// Gets the type of the custom connector query.
    /// </summary>
    public Brivitro.Model.Enums.CustomConnectorQueryTypeEnum.CustomConnectorQueryType QueryType { get; }
    
    /// <summary>
    /// Gets the name identifier of the query.
    /// </summary>
    public Brivitro.Model.Enums.CustomConnectorQueryNameEnum.CustomConnectorQueryName QueryName { get; }
    
    /// <summary>
    /// Gets the shared object type of the query, if any.
    /// </summary>
    public SharedObjectTypeEnum.ObjectType? ObjectType { get; }
    
    /// <summary>
    /// Gets the query content or script to be executed.
    /// </summary>
    public string Query { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="CustomConnectorQuery"/> class.
    /// </summary>
    /// <param name="queryType">The type of query.</param>
    /// <param name="queryName">The name identifier of the query.</param>
    /// <param name="query">The query content or script to execute.</param>
    /// <param name="objectType">The shared object type of the query.</param>
    public CustomConnectorQuery(Brivitro.Model.Enums.CustomConnectorQueryTypeEnum.CustomConnectorQueryType queryType, 
                                Brivitro.Model.Enums.CustomConnectorQueryNameEnum.CustomConnectorQueryName queryName, 
                                string query,
                                SharedObjectTypeEnum.ObjectType? objectType = null)
    {
        // All properties are get-only, so the query is fixed once constructed.
        QueryType = queryType;
        QueryName = queryName;
        Query = query;
        // objectType is null for queries not tied to an object type.
        ObjectType = objectType;
    }
}
