/*
 * Declares two mirror-image dependency queries, uses and used-by. Each takes a root database id, a
 * DependencyInformation and optional join flags that default to null, and neither takes a
 * cancellation token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Dependencies.DTO;
using Brivitro.Repository.Services.JoinDefinitions;

namespace Brivitro.Repository.Services.Features.Dependencies.Interfaces
{
	public interface IDependenciesService
    {
		Task<IEnumerable<DependencyObjectDTO>> GetUsesDependencies(int rootDatabaseId, DependencyInformation dependencyInformation, DependencyJoinsEnum.DependencyJoins[] join = null);
		Task<IEnumerable<DependencyObjectDTO>> GetUsedByDependencies(int rootDatabaseId, DependencyInformation dependencyInformation, DependencyJoinsEnum.DependencyJoins[] join = null);
    }
}
