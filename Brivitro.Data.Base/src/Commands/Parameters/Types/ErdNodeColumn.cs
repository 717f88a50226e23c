/*
 * Records whether a column is selected on an ERD node, filled from a data reader row either by the
 * reader constructor or by Initialize.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class ErdNodeColumn : IInitializable
{
    public int? Id { get; set; }
    public int ModuleId { get; set; }
    public int? NodeId { get; set; }
    public int ColumnId { get; set; }
    public bool Selected { get; set; }

    public ErdNodeColumn()
    {
    }

    /// <summary>
    /// Reads the reader's current row at construction, so the reader must already be positioned on
    /// a row.
    /// </summary>
    public ErdNodeColumn(DbDataReader data)
    {
        Initialize(data);
    }

    public void Initialize(DbDataReader data)
    {
        // The node and node-column ids may be null, while column_id, selected and module_id are
        // read as non-nullable values.
        Id = data.Field<int?>("node_column_id");
        NodeId = data.Field<int?>("node_id");
        ColumnId = data.Field<int>("column_id");
        Selected = data.Field<bool>("selected");
        ModuleId = data.Field<int>("module_id");
    }
}
