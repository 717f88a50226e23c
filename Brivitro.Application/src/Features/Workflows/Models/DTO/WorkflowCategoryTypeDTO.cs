/*
 * Mutable pair of a category type string and a workflow id.
 */
namespace Brivitro.Application.Features.Workflows.Models.DTO;

public class WorkflowCategoryTypeDTO
{
    public string CategoryType { get; set; }
    public int WorkflowId { get; set; }
}
