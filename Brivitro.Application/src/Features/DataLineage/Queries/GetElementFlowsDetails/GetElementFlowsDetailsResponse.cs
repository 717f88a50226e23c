/*
 * Carries one element flow in the response: its id, the detailed inflow and outflow assets, the
 * process, the direct and manual flags, transformation and description text, custom field values
 * and metadata.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Application.Features.DataLineage.Models;

namespace Brivitro.Application.Features.DataLineage.Queries.GetElementFlowsDetails;

public class GetElementFlowsDetailsResponse
{
    public int ElementFlowId { get; set; }
    public DetailedAssetResponse? Inflow { get; set; }
    public DetailedAssetResponse? Outflow { get; set; }
    public DataProcessDTO? Process { get; set; }
    public bool? IsDirect { get; set; }
    public bool IsManual { get; set; }
    public string? Transformation { get; set; }
    public string? Description { get; set; }
    public CustomFieldDTO[]? CustomFields { get; set; }
    public MetadataDTO? Metadata { get; set; }
}
