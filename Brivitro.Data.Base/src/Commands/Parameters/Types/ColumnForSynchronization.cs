/*
 * Carries a column read during synchronization, including its constraint type and default and
 * identity definitions, plus custom fields inherited from the synchronization base.
 */
using System.Diagnostics;

namespace Brivitro.Data.Base.Commands.Parameters.Types;

/// <summary>
/// Debugger windows show each instance as its name followed by Level and Path in parentheses, which
/// helps when inspecting nested columns.
/// </summary>
[DebuggerDisplay("{Name} (Level: {Level}; Path: {Path})")]
public class ColumnForSynchronization : BaseWithCustomFieldsForSynchronization
{
    public readonly string ObjectType = "COLUMN";
    public int TableId { get; set; }
    public string Name { get; set; }
    public int? Position { get; set; }
    public string DataType { get; set; }
    public string Description { get; set; }
    public string ConstraintType { get; set; }
    public string DataLength { get; set; } //look to datatype for explanation
    public bool IsNullable { get; set; }
    public string DefaultValue { get; set; }
    public bool IsIdentity { get; set; }
    /// <summary>
    /// Unlike Column, IsComputed here is a stored flag, set independently of ComputedFormula, so
    /// the two values can disagree.
    /// </summary>
    public bool IsComputed { get; set; }
    public string ComputedFormula { get; set; }
    public string DefaultDef { get; set; }
    public string IdentityDef { get; set; }
    public int? ParentId { get; set; }
    public string Path { get; set; }
    public int Level { get; set; }
    public string Type { get; set; }
    public string Title { get; set; }
}
