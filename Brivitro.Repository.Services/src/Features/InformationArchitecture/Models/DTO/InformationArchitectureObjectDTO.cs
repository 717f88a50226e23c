/*
 * Extends the base information-architecture DTO with custom fields, metadata, rating, description,
 * a view-only flag, a workflow status and a flag for linked objects in nested areas.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Application.Features.Workflows.Interfaces;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Feedback.DTO;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Models.DTO;

public class InformationArchitectureObjectDTO : BaseInformationArchitectureObjectDTO, IWorkflowStatusDTO
{
    public bool HasAnyLinkedObjectsInNestedAreas { get; set; }
    public CustomFieldDTO[] CustomFields { get; set; }
    public MetadataDTO Metadata { get; set; }
    public RatingDTO Rating { get; set; }
    public DescriptionDTO Description { get; set; }
    public bool IsViewableOnly { get; set; }
    /// <summary>
    /// Workflow status carried under the IWorkflowStatusDTO contract that this class implements.
    /// </summary>
    public WorkflowStatusDTO Status { get; set; }
}
