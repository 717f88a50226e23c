/*
 * Describes a custom field definition: identity, names, description, per-object-type visibility
 * flags, type, definition and class. One constructor maps a CustomFieldObject row onto these
 * properties one by one, while the parameterless one leaves every property at its default.
 * IsToDelete and GeneralTypeChange are not filled from the row and must be set by the caller.
 */
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class CustomField
{
    /// <summary>
    /// Leaves strings null, ints 0 and bools false; GeneralTypeChange starts as None because None
    /// is 0.
    /// </summary>
    public CustomField()
    {
    }

    /// <summary>
    /// Copies each matching property from the row; IsToDelete and GeneralTypeChange keep their
    /// defaults.
    /// </summary>
    public CustomField(CustomFieldObject row)
    {
        this.CustomFieldId = row.CustomFieldId;
        this.OrdinalPosition = row.OrdinalPosition;
        this.FieldName = row.FieldName;
        this.Title = row.Title;
        this.Code = row.Code;
        this.Description = row.Description;
        this.TableVisibility = row.TableVisibility;
        this.ProcedureVisibility = row.ProcedureVisibility;
        this.ColumnVisibility = row.ColumnVisibility;
        this.RelationVisibility = row.RelationVisibility;
        this.KeyVisibility = row.KeyVisibility;
        this.TriggerVisibility = row.TriggerVisibility;
        this.ParameterVisibility = row.ParameterVisibility;
        // The row's AreaVisibility is the source for ModuleVisibility, so the two names refer to
        // the same flag.
        this.ModuleVisibility = row.AreaVisibility;
        this.DocumentationVisibility = row.DocumentationVisibility;
        this.TermVisibility = row.TermVisibility;
        this.Type = row.Type;
        this.Definition = row.Definition;
        // A missing class id on the row becomes 0, for example null gives CustomFieldClassId 0.
        this.CustomFieldClassId = row.CustomFieldClassId ?? 0;
        this.CustomFieldClassName = row.CustomFieldClassName;
    }

    public int CustomFieldId { get; set; }
    public int OrdinalPosition { get; set; }
    public string FieldName { get; set; }
    public string Title { get; set; }
    public string Code { get; set; }
    public string Description { get; set; }
    public bool TableVisibility { get; set; }
    public bool ProcedureVisibility { get; set; }
    public bool ColumnVisibility { get; set; }
    public bool RelationVisibility { get; set; }
    public bool KeyVisibility { get; set; }
    public bool TriggerVisibility { get; set; }
    public bool ParameterVisibility { get; set; }
    public bool ModuleVisibility { get; set; }
    public bool DocumentationVisibility { get; set; }
    public bool TermVisibility { get; set; }
    public string Type { get; set; }
    public string Definition { get; set; }
    public int CustomFieldClassId { get; set; }
    public string CustomFieldClassName { get; set; }
    public bool IsToDelete { get; set; }
    public GeneralTypeChangeEnum GeneralTypeChange { get; set; }

    /// <summary>
    /// Values are numbered explicitly; None at 0 is also what an unset GeneralTypeChange holds.
    /// </summary>
    public enum GeneralTypeChangeEnum
    {
        None = 0,
        NormalToOpenSingleValueDefinition = 1,
        NormalToOpenMultipleValuesDefinition = 2,
        OpenDefinitonToNormal = 3
    }
}
