namespace Brivitro.Data.Base.Commands.Parameters.Types;

/// <summary>
/// A dependency read from a source database, to be saved in the repository.
/// </summary>
public class DependencyForSynchronization
{
    public int Id { get; set; }
    public DependencyDescriptionsObjectInformation ReferencingObject { get; set; }
    public DependencyDescriptionsObjectInformation ReferencedObject { get; set; }
    public bool IsCallerDependent { get; set; }
    public bool IsAmbiguous { get; set; }
    public string DependencyType { get; set; }
    public string Type { get; set; }
}
