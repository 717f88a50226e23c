/*
 * Repository for workflow rule entities; with no body of its own, all behaviour comes from the
 * base Repository over the shared context.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;

namespace Brivitro.Persistence.Features.Workflows;

internal class WorkflowRulesRepository(CustomRepositoryContext customRepositoryContext)
    : Repository<WorkflowRules>(customRepositoryContext), IWorkflowRulesRepository;
