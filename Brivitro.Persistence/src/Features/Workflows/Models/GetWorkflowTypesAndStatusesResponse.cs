/*
 * Groups a workflow id with its category types and statuses; the helper classes hold only a
 * category type string, or a status id and display name.
 */
using System.Collections.Generic;

namespace Brivitro.Persistence.Features.Workflows.Models;

public class GetWorkflowTypesAndStatusesResponse
{
    public int WorkflowId { get; init; }
    public IEnumerable<SimpleWorkflowCategoryType> Types { get; init; }
    public IEnumerable<SimpleWorkflowStatus> Statuses { get; init; }
}

public class SimpleWorkflowCategoryType
{
    public string CategoryType { get; init; }
}

public class SimpleWorkflowStatus
{
    public int Id { get; init; }
    public string DisplayName { get; init; }
}
