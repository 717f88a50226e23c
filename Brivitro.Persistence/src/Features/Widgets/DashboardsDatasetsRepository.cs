/*
 * Reads every dashboard data set row and returns it as a DashboardDataSetEntity list, using the
 * AutoMapper configuration that DashboardDataSetEntity.MapFrom sets up from DashboardsDatasets.
 */
using Microsoft.EntityFrameworkCore;
using Brivitro.Persistence.Features.Widgets.Interfaces;
using Brivitro.Persistence.Features.Widgets.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using AutoMapper.QueryableExtensions;
using AutoMapper;
using System.Threading;
using Brivitro.UserContext.Features.RepositoryConnection;

namespace Brivitro.Persistence.Features.Widgets;

public sealed class DashboardsDatasetsRepository : IDashboardDataSetsRepository
{
    private RepositoryDbContext repositoryDbContext;
    private IMapper mapper;

    public DashboardsDatasetsRepository(CustomRepositoryContext customRepositoryContext,
        IMapper mapper)
    {
        repositoryDbContext = customRepositoryContext;
        this.mapper = mapper;
    }

    public async Task<IEnumerable<DashboardDataSetEntity>> GetAllAsync(CancellationToken cancellationToken = default)
    {
        // ProjectTo turns the mapping into the SQL select itself, so only the mapped columns are
        // read; ToListAsync then loads every row, without filter or paging.
        return await repositoryDbContext.DashboardsDatasets.ProjectTo<DashboardDataSetEntity>(mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }
}
