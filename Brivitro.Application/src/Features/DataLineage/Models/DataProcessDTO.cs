/*
 * Carries a data process for display: its id, name, processor asset, script, description and
 * metadata.
 */
using Brivitro.Application.Common.Models;

namespace Brivitro.Application.Features.DataLineage.Models;
public class DataProcessDTO
{
    public int ProcessId { get; set; }
    public string Name { get; set; }
    public DetailedAssetResponse Processor { get; set; }
    public FlowScriptDTO Script { get; set; }
    public string Description { get; set; }
    public MetadataDTO Metadata { get; set; }
}
