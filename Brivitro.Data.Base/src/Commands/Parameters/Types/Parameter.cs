namespace Brivitro.Data.Base.Commands.Parameters.Types;

/// <summary>
/// Procedure parameter as stored in documentation; ObjectType is a fixed per-instance tag, not a
/// settable property.
/// </summary>
public class Parameter : BaseWithCustomFields
{
    public readonly string ObjectType = "PARAMETER";

    public int ParameterId { get; set; } // used to compare what is already in documentation
    public string Description { get; set; } // description in documentation
    public int? ProcedureId { get; set; }

    public string Name { get; set; }
    public string DataType { get; set; }
    public string DataLength { get; set; } //look to datatype for explanation
    public string Source { get; set; }
    public int? OrdinalPosition { get; set; }
    /// <summary>
    /// Kept as free text, so no check enforces the listed values.
    /// </summary>
    public string ParameterMode { get; set; } //Possible values: IN, OUT, INOUT
    public string Status { get; set; }
}
