using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.StewardHub.Tools
{
    /// <summary>
    /// Maps a steward hub root node to the workflow category type strings whose statuses it lists.
    /// </summary>
    public static class StewardHubMenuRootNodesMapper
    {
        public static IEnumerable<string> MapToWorkflowCategoryTypes(StewardHubRootNodesEnum.StewardHubRootNodes stewardHubRootType)
        {
            return GetWorkflowCategoryTypes(stewardHubRootType).Select(categoryType => WorkflowCategoryTypeEnum.TypeToString(categoryType));
        }

        private static IEnumerable<WorkflowCategoryTypeEnum.WorkflowCategoryType> GetWorkflowCategoryTypes(StewardHubRootNodesEnum.StewardHubRootNodes stewardHubRootType)
        {
            var result = new List<WorkflowCategoryTypeEnum.WorkflowCategoryType> { };
            // Only these four roots have workflow categories; any other root throws
            // ArgumentException, so new roots need a case here.
            switch (stewardHubRootType)
            {
                // The taxonomy root covers both hierarchical taxonomy and keyword workflows.
                case StewardHubRootNodesEnum.StewardHubRootNodes.HIERARCHICAL_TAXONOMY:
                    result.Add(WorkflowCategoryTypeEnum.WorkflowCategoryType.HIERARCHICAL_TAXONOMY);
                    result.Add(WorkflowCategoryTypeEnum.WorkflowCategoryType.KEYWORDS);
                    break;
                case StewardHubRootNodesEnum.StewardHubRootNodes.GLOSSARY:
                    result.Add(WorkflowCategoryTypeEnum.WorkflowCategoryType.BUSINESS_TERM);
                    break;
                case StewardHubRootNodesEnum.StewardHubRootNodes.DOMAINS:
                    result.Add(WorkflowCategoryTypeEnum.WorkflowCategoryType.DOMAINS);
                    break;
                case StewardHubRootNodesEnum.StewardHubRootNodes.CUSTOM_INTEGRATIONS:
                    result.Add(WorkflowCategoryTypeEnum.WorkflowCategoryType.CUSTOM_INTEGRATIONS);
                    break;
                default:
                    throw new ArgumentException("Given type is not valid");
            }
            return result;
        }
    }
}
