/*
 * Holds a linked source as read from one data-reader row, with private setters so values change
 * only through Initialize. Either construct it from a reader, or create it empty and call
 * Initialize later.
 */
using System.Data.Common;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.LinkedSources;

public class LinkedSourceForInterfaceTables: IInitializable, IId
{
    public string Name { get; private set; }
    public string DefaultSchema { get; private set; }
    public int Id { get; private set; }
    public string ModifiedBy { get; private set; }

    public string SqlDialectString { get; private set; }
    public string ConnectionDetails { get; private set; }
    public string SqlDialect { get; private set; }
    public int DatabaseId { get; private set; }
    public int? SourceDatabaseId { get; private set; }
    public string ExternalId { get; private set; }
    public string Description { get; private set; }

    public LinkedSourceForInterfaceTables()
    {
        
    }
    public LinkedSourceForInterfaceTables(DbDataReader data)
    {
        Initialize(data);
    }

    /// <summary>
    /// Reads by column name, so the query must return linked_source_name, default_schema,
    /// sql_dialect, connection_details, source_database_id, external_id and description;
    /// source_database_id is read as a nullable int.
    /// </summary>
    public void Initialize(DbDataReader data)
    {
        Name = data.Field<string>("linked_source_name");
        DefaultSchema = data.Field<string>("default_schema");
        SqlDialectString = data.Field<string>("sql_dialect");
        ConnectionDetails = data.Field<string>("connection_details");
        SourceDatabaseId = data.Field<int?>("source_database_id");
        ExternalId = data.Field<string>("external_id");
        Description = data.Field<string>("description");
    }
}
