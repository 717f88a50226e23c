/*
 * Holds the one error for a workflow status lookup that finds nothing, visible only inside this
 * assembly.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.UseCases.Errors
{
    internal static class WorkflowStatusErrors
    {
        public static readonly ApplicationError workflowStatusNotFound = new("WORKFLOW_STATUS_NOT_FOUND", "Not found workflow status");
    }
}
