/*
 * Stages new glossary mapping rows and bulk-deletes the mappings of one term. The two writes
 * commit at different times: adds wait for SaveChanges, while deletes run at once.
 */
using Brivitro.Persistence.Features.GlossaryMappings;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

using IGlossaryMappingsRepository = Brivitro.Persistence.Features.GlossaryMappings.IGlossaryMappingsRepository;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Persistence.Features.GlossaryMappings
{
	internal class GlossaryMappingsRepository : IGlossaryMappingsRepository
	{
		private CustomRepositoryContext customRepositoryContext;
		public GlossaryMappingsRepository(CustomRepositoryContext customRepositoryContext)
		{
			this.customRepositoryContext = customRepositoryContext;
		}

		/// <summary>
		/// AddRangeAsync only starts tracking the entities. They are written when SaveChanges is
		/// called on this same context.
		/// </summary>
		public Task AddRangeAsync(IEnumerable<global::Brivitro.Repository.EntityFrameworkModel.Models.GlossaryMappings> glossaryMappings, CancellationToken cancellationToken = default)
		{
			return customRepositoryContext.GlossaryMappings.AddRangeAsync(glossaryMappings, cancellationToken);
		}

		/// <summary>
		/// This runs straight away as a single DELETE, without SaveChanges. Calling it before
		/// AddRangeAsync replaces a term's mappings. Mappings already staged but not yet saved are
		/// not removed by it.
		/// </summary>
		public async Task BulkDelete(int termId, CancellationToken cancellationToken = default)
		{
			await customRepositoryContext.GlossaryMappings.Where(mapping => mapping.TermId == termId).ExecuteDeleteAsync(cancellationToken);
		}
	}
}
