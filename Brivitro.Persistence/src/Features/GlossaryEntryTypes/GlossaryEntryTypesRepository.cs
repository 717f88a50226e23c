/*
 * Answers two read-only questions about glossary term types: whether a type id exists, and what
 * the full list of types is. For the list, the entities are projected through AutoMapper into the
 * public response model. Both calls run their queries right away and accept a cancellation token.
 */
using AutoMapper;
using Brivitro.Persistence.Features.GlossaryEntryTypes;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper.QueryableExtensions;

namespace Brivitro.Persistence.Features.GlossaryEntryTypes
{
	public class GlossaryEntryTypesRepository : IGlossaryEntryTypesRepository
	{
		private readonly IMapper mapper;
		private readonly CustomRepositoryContext customRepositoryContext;

		public GlossaryEntryTypesRepository(CustomRepositoryContext customRepositoryContext, IMapper mapper)
		{
			this.customRepositoryContext = customRepositoryContext;
			this.mapper = mapper;
		}

		/// <summary>
		/// AnyAsync turns into an existence check in the database, so no rows are loaded. An id
		/// that no row has returns false.
		/// </summary>
		public async Task<bool> ExistsAsync(int typeId, CancellationToken cancellationToken = default)
		{
			return await customRepositoryContext.GlossaryTermTypes
				.AnyAsync(x => x.TermTypeId == typeId, cancellationToken);
		}

		/// <summary>
		/// ProjectTo picks only the mapped columns, and ToListAsync runs the query. No filter or
		/// ordering is applied, and an empty table gives an empty list.
		/// </summary>
		public async Task<IEnumerable<GlossaryEntryTypeResponse>> GetTypes(CancellationToken cancellationToken = default)
		{
			return await customRepositoryContext.GlossaryTermTypes.ProjectTo<GlossaryEntryTypeResponse>(mapper.ConfigurationProvider).ToListAsync(cancellationToken);
		}
	}
}
