/*
 * Converts a Steward Hub root node into the workflow category type strings used to select that
 * root's workflows.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.StewardHub.Tools
{
    public static class StewardHubMenuRootNodesMapper
    {
        /// <summary>
        /// The result is deferred, so an unsupported root throws only when the sequence is
        /// enumerated.
        /// </summary>
        public static IEnumerable<string> MapToWorkflowCategoryTypes(StewardHubRootNodesEnum.StewardHubRootNodes stewardHubRootType)
        {
            return GetWorkflowCategoryTypes(stewardHubRootType).Select(categoryType => WorkflowCategoryTypeEnum.TypeToString(categoryType));
        }

        /// <summary>
        /// Each supported root maps to exactly one category, and any other root value throws
        /// ArgumentException.
        /// </summary>
        private static IEnumerable<WorkflowCategoryTypeEnum.WorkflowCategoryType> GetWorkflowCategoryTypes(StewardHubRootNodesEnum.StewardHubRootNodes stewardHubRootType)
        {
            var result = new List<WorkflowCategoryTypeEnum.WorkflowCategoryType> { };
            switch (stewardHubRootType)
            {
                // Same mapping as StewardHubWorkflowMenuNodeService: reference data lists lookup workflows.
                case StewardHubRootNodesEnum.StewardHubRootNodes.ReferenceData:
                    result.Add(WorkflowCategoryTypeEnum.WorkflowCategoryType.Lookup);
                    break;
                case StewardHubRootNodesEnum.StewardHubRootNodes.Glossary:
                    result.Add(WorkflowCategoryTypeEnum.WorkflowCategoryType.Term);
                    break;
                case StewardHubRootNodesEnum.StewardHubRootNodes.BusinessDomain:
                    result.Add(WorkflowCategoryTypeEnum.WorkflowCategoryType.BusinessDomain);
                    break;
                case StewardHubRootNodesEnum.StewardHubRootNodes.DataDomain:
                    result.Add(WorkflowCategoryTypeEnum.WorkflowCategoryType.DataDomain);
                    break;
                default:
                    throw new ArgumentException("Given type is not valid");
            }
            return result;
        }
    }
}
