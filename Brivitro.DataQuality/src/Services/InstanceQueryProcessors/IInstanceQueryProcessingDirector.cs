using Brivitro.DataQuality.Models;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

/// <summary>
/// Turns a rule definition, an instance's values and the checked object into the instance's query.
/// </summary>
public interface IInstanceQueryProcessingDirector
{
    DataQualityResult<InstanceQueryProcessedData> Process(InstanceQueryProcessingDirectorContext context);
}
