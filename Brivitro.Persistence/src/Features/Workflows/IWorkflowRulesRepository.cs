using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Workflows;

/// <summary>
/// Plain repository of workflow rules.
/// </summary>
public interface IWorkflowRulesRepository : IRepository<WorkflowRules>
{
}
