/*
 * Shared ApplicationError instances for workflow operations, each pairing a machine-readable code
 * with a message for conflicts, missing records and duplicate names.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.Workflows
{
    public static class WorkflowErrors
    {
        public static readonly ApplicationError workflowHasCategories = new("CONFLICT", "Workflow has categories assigned.");
        public static readonly ApplicationError workflowNotFound = new("NOT_FOUND", "Workflow with specified ID was not found.");
        public static readonly ApplicationError nameAlreadyExist = new("ALREADY_EXISTS", "Workflow with specified name already exists.");
    }
}
