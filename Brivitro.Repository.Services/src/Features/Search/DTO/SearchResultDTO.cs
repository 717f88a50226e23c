/*
 * Assembles one search hit from a flat row: the object itself, its parent and its container when
 * the row has them, its workflow status, and its badges. Each part is built by its own DTO from
 * the same row, and parts the row cannot supply stay null.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Features.Workflows.Builders;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Newtonsoft.Json;

namespace Brivitro.Repository.Services.Features.Search.DTO;

public class SearchResultDTO
{
    public string Id { get; private set; }
    public ObjectSearchResultDTO Object { get; private set; }
    public ObjectSearchResultDTO ParentObject { get; private set; }
    public ContainerSearchResultDTO Container { get; private set; }
    public WorkflowStatusDTO Status { get; private set; }
    public BadgesContainer Badges { get; private set; }

    [JsonConstructor]
    private SearchResultDTO(string id, ObjectSearchResultDTO @object, ObjectSearchResultDTO parentObject,
        ContainerSearchResultDTO container, WorkflowStatusDTO status, BadgesContainer badges)
    {
        Id = id;
        Object = @object;
        ParentObject = parentObject;
        Container = container;
        Status = status;
        Badges = badges;
    }

    public SearchResultDTO(SearchModel model, IEnumerable<WorkflowStatuses> workflowStatuses,
        IEnumerable<BadgeItemDTO> badges, int? counter = default)
    {
        // The id joins object type and numeric id, so type "T" with id 42 gives "T_42", keeping
        // ids from different object types distinct.
        Id = $"{model.ObjectType}_{model.Id}";
        Object = new ObjectSearchResultDTO().BuildAsObject(model, counter);
        ParentObject = new ObjectSearchResultDTO().BuildAsParentObject(model);
        Container = new ContainerSearchResultDTO().Build(model);
        SetWorkflowStatusDTO(model.WorkflowStatusId, workflowStatuses);
        Badges = new BadgesContainer(badges);
    }
    
    private void SetWorkflowStatusDTO(int? workflowStatusId, IEnumerable<WorkflowStatuses> workflowStatuses)
    {
        // Status stays null when the row has no workflow status id or no statuses were supplied.
        // Otherwise the first status with a matching id is passed to the builder, which receives
        // null if none matches.
        if (!workflowStatusId.HasValue || workflowStatuses.IsNullOrEmpty()) 
            return;

        var status = workflowStatuses.FirstOrDefault(status => status.WorkflowStatusId == workflowStatusId);
        Status = WorkflowStatusDTOBuilder.Build(status);
    }
}
