/*
 * Holds one documented column: its ids, title, description, data type, nullability, default,
 * identity and computed state, tree position and history flags.
 */
using static Brivitro.Shared.Enums.UserTypeEnum;

namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class Column : BaseWithCustomFields
{
    /// <summary>
    /// Readonly per-instance tag, always "COLUMN", marking the object type for code that handles
    /// several kinds.
    /// </summary>
    public readonly string ObjectType = "COLUMN";
    public int UniqueId { get; set; }
    public int ColumnId { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public int? TableId { get; set; }
    public string Name { get; set; }
    public string DataType { get; set; }
    public string DataLength { get; set; } //look to datatype for explanation
    public bool Nullable { get; set; }
    public string DefaultValue { get; set; }
    public bool IsIdentity { get; set; }
    public string ComputedFormula { get; set; }
    /// <summary>
    /// Derived rather than stored, so it can't drift from the formula; both null and an empty
    /// string count as not computed.
    /// </summary>
    public bool IsComputed { get { return !string.IsNullOrEmpty(this.ComputedFormula); } }
    /// <summary>
    /// Source uses UserType, which the static import makes available without the enum's qualifier.
    /// </summary>
    public UserType Source { get; set; }
    public int? Position { get; set; }
    public int? Sort { get; set; }
    public string Subtype { get; set; }
    public int? ParentId { get; set; }
    public string Path { get; set; }
    public int Level { get; set; }

    /// <summary>
    /// Used only when description is changed, false when title is changed 
    /// </summary>
    public bool IsTitleChangedHistory { get; set; }

    /// <summary>
    /// Kept next to IsTitleChangedHistory; both are plain settable flags with no logic tying them
    /// together here.
    /// </summary>
    public bool IsDescriptionChangedHistory { get; set; }
}
