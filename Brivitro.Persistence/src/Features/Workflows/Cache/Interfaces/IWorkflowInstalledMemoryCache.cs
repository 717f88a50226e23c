using Brivitro.MemoryCache.Base.Interfaces;
using System;

namespace Brivitro.Persistence.Features.Workflows.Cache.Interfaces;

/// <summary>
/// The cache that WorkflowInstalledMemoryCache fills (written from its callers).
/// </summary>
public interface IWorkflowInstalledMemoryCache : IBasicCache<bool>
{
}
