/*
 * Declares one query that maps a DependencyInformation to DependencyQueryModel items, with no
 * cancellation token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Dependencies.Interfaces
{
	public interface IDependencyRelationshipsService
	{
		Task<IEnumerable<DependencyQueryModel>> GetDependencyRelationships(DependencyInformation info);
	}
}
