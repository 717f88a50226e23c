namespace Brivitro.Data.Base.Commands.Parameters.Types;

/// <summary>
/// A trigger read from a source database, to be saved in the repository.
/// </summary>
public class TriggerForSynchronization : BaseWithCustomFieldsForSynchronization
{
    public readonly string ObjectType = "TRIGGER";
    public string Name { get; set; }
    public string Subtype { get; set; }
    public bool Before { get; set; }
    public bool After { get; set; }
    public bool InsteadOf { get; set; }
    public bool OnInsert { get; set; }
    public bool OnUpdate { get; set; }
    public bool OnDelete { get; set; }
    public bool Disabled { get; set; }
    public string Definition { get; set; }
    public string Description { get; set; }
}
