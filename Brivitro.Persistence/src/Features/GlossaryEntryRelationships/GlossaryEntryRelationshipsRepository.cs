/*
 * Deletes every relationship row that touches a given glossary term, whether that term is the
 * source or the destination, in one database statement.
 */
using Brivitro.Persistence.Features.GlossaryEntryRelationships;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Persistence.Features.GlossaryEntryRelationships
{
	internal class GlossaryEntryRelationshipsRepository : IGlossaryEntryRelationshipsRepository
	{
		private CustomRepositoryContext customRepositoryContext;
		public GlossaryEntryRelationshipsRepository(CustomRepositoryContext customRepositoryContext)
		{
			this.customRepositoryContext = customRepositoryContext;
		}

		/// <summary>
		/// Matches the term on either end of a relationship. With termId 5, rows 5→8 and 3→5 are
		/// both deleted. ExecuteDeleteAsync runs at once without SaveChanges and does not update
		/// entities the context is already tracking.
		/// </summary>
		public async Task BulkDelete(int termId, CancellationToken cancellationToken)
		{
			await customRepositoryContext.GlossaryTermRelationships
				.Where(x => x.DestinationTermId == termId || x.SourceTermId == termId)
				.ExecuteDeleteAsync(cancellationToken);
		}
	}
}
