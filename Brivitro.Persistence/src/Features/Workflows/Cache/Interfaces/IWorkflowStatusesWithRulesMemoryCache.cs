using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System;

namespace Brivitro.Persistence.Features.Workflows.Cache.Interfaces;

/// <summary>
/// The cache that WorkflowStatusesWithRulesMemoryCache fills (written from its callers).
/// </summary>
public interface IWorkflowStatusesWithRulesMemoryCache : IBasicCache<IList<WorkflowStatuses>>
{
}
