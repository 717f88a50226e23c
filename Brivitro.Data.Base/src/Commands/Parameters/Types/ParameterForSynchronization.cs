namespace Brivitro.Data.Base.Commands.Parameters.Types;

/// <summary>
/// A procedure or function parameter read from a source database, to be saved in the repository.
/// </summary>
public class ParameterForSynchronization : BaseWithCustomFieldsForSynchronization
{
    public readonly string ObjectType = "PARAMETER";
    public string Name { get; set; }
    public int? Position { get; set; }
    public string ParameterMode { get; set; } // IN, OUT, INOUT
    public string DataType { get; set; }
    public string DataLength { get; set; }
    public string Description { get; set; }
}
