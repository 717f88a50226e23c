/*
 * Reads workflow entities through the shared repository context, on top of the generic base
 * repository. Lists are produced with AutoMapper's ProjectTo, which turns the configured mapping
 * into the query's select, so only mapped columns are loaded. Lookup by name returns the entity
 * itself.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.Base;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Persistence.Features.Workflows;

internal sealed class WorkflowRepository : Repository<Brivitro.Repository.EntityFrameworkModel.Models.Workflows>, IWorkflowRepository
{
    private readonly CustomRepositoryContext _customRepositoryContext;
    private readonly IMapper _mapper;

    public WorkflowRepository(CustomRepositoryContext customRepositoryContext, IMapper mapper)
        : base(customRepositoryContext)
    {
        this._customRepositoryContext = customRepositoryContext;
        this._mapper = mapper;
    }

    /// <summary>
    /// Relies on a Workflows-to-TResult map being registered in the mapper configuration.
    /// </summary>
    public async Task<IList<TResult>> ProjectToListAsync<TResult>(CancellationToken cancellationToken = default)
    {
        return await _customRepositoryContext.Workflows.ProjectTo<TResult>(_mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<Brivitro.Repository.EntityFrameworkModel.Models.Workflows?> GetWorkflowByNameAsync(string name, CancellationToken cancellationToken = default)
    {
        // Returns the first workflow whose Name equals the argument, or null if none matches; the
        // comparison runs in the database.
        return await _customRepositoryContext.Workflows.FirstOrDefaultAsync(w => w.Name == name, cancellationToken);
    }
}
