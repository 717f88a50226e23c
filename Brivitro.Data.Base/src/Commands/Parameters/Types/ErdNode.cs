/*
 * Holds one table node's position, color, width and title on a module's ERD, and fills itself from
 * the current row of a data reader via Initialize.
 */
using System.Data.Common;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class ErdNode : IInitializable
{
    /// <summary>
    /// Fallback width for nodes whose stored width is null.
    /// </summary>
    public const int DEFAULT_WIDTH = 220;

    public int? Id { get; set; }
    public int TableId { get; set; }
    public int ModuleId { get; set; }
    public int? PositionX { get; set; }
    public int? PositionY { get; set; }
    public string Color { get; set; }
    public int Width { get; set; }
    public string Title { get; set; }

    public void Initialize(DbDataReader data)
    {
        // node_id is read as a non-nullable int even though Id is nullable.
        Id = data.Field<int>("node_id");
        TableId = data.Field<int>("table_id");
        ModuleId = data.Field<int>("module_id");
        PositionX = data.Field<int?>("pos_x");
        PositionY = data.Field<int?>("pos_y");
        Color = data.Field<string>("color");
        // A null width column falls back to DEFAULT_WIDTH, giving 220, while a stored value such
        // as 300 is kept.
        Width = data.Field<int?>("width") ?? DEFAULT_WIDTH;
        Title = data.Field<string>("title");
    }
}
