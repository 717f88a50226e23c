/*
 * Maps a steward hub root section to the names of the workflow categories whose statuses and
 * assets belong to that section.
 */
namespace Brivitro.Application.Features.WorkflowStatuses.Tools;

using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.Enums;

public static class WorkflowCategoryTools
{
    /// <summary>
    /// Glossary yields two categories, Term then Glossary; BusinessDomain, DataDomain and
    /// ReferenceData yield one each; any other value yields an empty sequence and does not throw.
    /// </summary>
    public static IEnumerable<string> GetWorkflowCategoryType(StewardHubRootNodesEnum.StewardHubRootNodes stewardHubRootType)
    {
        var workflowCategoryTypes = new List<WorkflowCategoryTypeEnum.WorkflowCategoryType>();
        switch (stewardHubRootType)
        {
            case StewardHubRootNodesEnum.StewardHubRootNodes.Glossary:
                workflowCategoryTypes.Add(WorkflowCategoryTypeEnum.WorkflowCategoryType.Term);
                workflowCategoryTypes.Add(WorkflowCategoryTypeEnum.WorkflowCategoryType.Glossary);
                break;
            case StewardHubRootNodesEnum.StewardHubRootNodes.BusinessDomain:
                workflowCategoryTypes.Add(WorkflowCategoryTypeEnum.WorkflowCategoryType.BusinessDomain);
                break;
            case StewardHubRootNodesEnum.StewardHubRootNodes.DataDomain:
                workflowCategoryTypes.Add(WorkflowCategoryTypeEnum.WorkflowCategoryType.DataDomain);
                break;
            case StewardHubRootNodesEnum.StewardHubRootNodes.ReferenceData:
                workflowCategoryTypes.Add(WorkflowCategoryTypeEnum.WorkflowCategoryType.Lookup);
                break;
            // A section with no workflow categories (data roles, data model ...) gets none, so it lists no
            // statuses and no assets.
            default:
                break;
        }

        // Select is lazy, so TypeToString runs each time the result is enumerated; for example,
        // Glossary enumerates to the strings for Term and then Glossary.
        return workflowCategoryTypes.Select(WorkflowCategoryTypeEnum.TypeToString);
    }
}
