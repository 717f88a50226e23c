namespace Brivitro.DataQuality.Models.InstanceQueryProcessors;

/// <summary>
/// What turning a rule definition into the query of one rule instance needs: the instance's values,
/// the rule definition and the checked object.
/// </summary>
public class InstanceQueryProcessingDirectorContext
{
    public InstanceQueryProcessingInstanceInfo ParametersInfo { get; init; }
    public InstanceQueryProcessingDefinitionInfo DefinitionInfo { get; init; }
    public InstanceQueryProcessingObjectInfo ObjectInfo { get; init; }
}
