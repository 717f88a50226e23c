/*
 * Turns one reader row into a tree entry that carries both integer ids (Id, ParentId) and string
 * tree ids (TreeId, TreeParentId), plus naming, schema-display flags and data-type, nullability
 * and default-value details. The reader constructor only delegates to Initialize, which copies
 * every column by name.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Tables;

public class TableAndColumnForTree : IInitializable
{
    #region properties

    public string TreeId { get; set; }
    public int Id { get; set; }
    public int ParentId { get; set; }
    public string TreeParentId { get; set; }
    public string Name { get; set; }
    public string Schema { get; set; }
    public string Source { get; set; }
    public bool? ShowSchemaOverride { get; set; }
    public bool? ShowSchema { get; set; }
    public string DatatypeLen { get; set; }
    public bool? Nullable { get; set; }
    public string DefaultValue { get; set; }
    public string Type { get; set; }
    public string Subtype { get; set; }

    #endregion

    #region constructors

    public TableAndColumnForTree()
    {
    }

    public TableAndColumnForTree(DbDataReader data)
    {
        Initialize(data);
    }

    #endregion

    #region initialization

    public virtual void Initialize(DbDataReader data)
    {
        Id = data.Field<int>("id");
        TreeId = data.Field<string>("tree_id");
        // ParentId is a plain int while TreeParentId is a string, so each row carries its parent
        // link in both forms.
        ParentId = data.Field<int>("parent_id");
        TreeParentId = data.Field<string>("tree_parent_id");
        Name = data.Field<string>("name");
        Schema = data.Field<string>("schema");
        Source = data.Field<string>("source");
        ShowSchemaOverride = data.Field<bool?>("show_schema_override");
        ShowSchema = data.Field<bool?>("show_schema");
        // This column name is camelCase, unlike the snake_case names around it, and it must match
        // the query's column alias exactly.
        DatatypeLen = data.Field<string>("datatypeLen");
        Nullable = data.Field<bool?>("nullable");
        DefaultValue = data.Field<string>("default_value");
        Type = data.Field<string>("type");
        Subtype = data.Field<string>("subtype");
    }

    #endregion
}
