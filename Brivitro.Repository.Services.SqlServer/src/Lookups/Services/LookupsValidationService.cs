/*
 * Reports which of the given lookup ids have matching rows, by narrowing the query supplied by the
 * injected lookup query service and returning only the ids it finds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Lookups.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Lookups.Services;

public class LookupsValidationService : BaseService, ILookupsValidationService
{
    private readonly ILookupQueryService lookupQueryService;

    public LookupsValidationService(RepositoryDbContext repositoryContext,
        ILookupQueryService lookupQueryService)
        : base(repositoryContext)
    {
        this.lookupQueryService = lookupQueryService;
    }

    /// <summary>
    /// The query is awaited first and then filtered; ids with no matching row are left out, so an
    /// empty input yields an empty list.
    /// </summary>
    public async Task<List<int>> Exists(IEnumerable<int> ids, CancellationToken cancellationToken = default)
        => await (await lookupQueryService.GetBaseEditableLookupsQuery(lookup => ids.Contains(lookup.LookupId), cancellationToken))
            .Select(x => x.LookupId)
            .ToListAsync(cancellationToken);
}
