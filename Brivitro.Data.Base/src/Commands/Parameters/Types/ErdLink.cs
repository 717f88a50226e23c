/*
 * Holds display settings for one relation link on a module's ERD, with label, join condition,
 * hidden flag and style.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class ErdLink
{
    public int? LinkId { get; set; }
    public int ModuleId { get; set; }
    public int RelationId { get; set; }
    public bool ShowLabel { get; set; }
    public bool ShowJoinCondition { get; set; }
    public bool Hidden { get; set; }
    public string LinkStyle { get; set; }
}
