/*
 * Checks that a workflow status fits an object: the object type and subtype are turned into a
 * category type string, which must be one of the category types on the status's workflow, or an
 * exception is thrown.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.SharedExceptions;

namespace Brivitro.Application.Features.Workflows.Services
{
    using WorkflowStatuses = Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses;
    public static class WorkflowStatusValidator
    {
        /// <summary>
        /// Returns true or throws; it never returns false. A status whose workflow is missing has
        /// no category types, so it fails for every object type.
        /// </summary>
        public static bool Validate(WorkflowStatuses? workflowStatuses, string objectType, string? objectSubtype)
        {
            if (workflowStatuses == null)
                throw new ObjectNotFoundException("Workflow status not found.");

            // Contains then compares strings exactly, so stored CategoryType values must match
            // this converted form, including case.
            var typeToValidate = WorkflowCategoryTypeEnum.TypeToString(WorkflowCategoryTypeCalculator.Calculate(objectType, objectSubtype));
            var categoryTypes = GetCategoryTypes(workflowStatuses);

            if (!categoryTypes.Contains(typeToValidate))
                throw new BrivitroInvalidValueException($"Given status: '{workflowStatuses.Name}' is not valid for object type: '{objectType}'");

            return true;
        }

        private static IEnumerable<string> GetCategoryTypes(WorkflowStatuses workflowStatuses)
        {
            // The ?? fallback covers only a null Workflow; the category types themselves must have
            // been loaded by the caller.
            return workflowStatuses.Workflow?.WorkflowsCategoryTypes.Select(wct => wct.CategoryType) ?? Array.Empty<string>();
        }
    }
}
