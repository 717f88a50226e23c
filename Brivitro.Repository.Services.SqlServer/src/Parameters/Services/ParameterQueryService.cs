/*
 * Every read starts from one visible set: parameters read without change tracking, limited by the
 * documentation view filter for the current user, and ordered by owner and position. The page read
 * turns a single match into a DTO through the builder. The grid reads hand the same set to Sieve,
 * with the list taking filter, sort and page and the count taking filtering alone.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.DTO;
using Brivitro.Repository.Services.Features.Parameters.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Parameters.Services;

/// <summary>
/// Reads procedure and report parameters that the current user may view, for the parameters grid
/// and the parameter page.
/// </summary>
public class ParameterQueryService : BaseService, IParameterQueryService
{
    private readonly ICurrentUserService currentUserService;
    private readonly ISieveProcessor sieveProcessor;

    public ParameterQueryService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService, ISieveProcessor sieveProcessor)
        : base(repositoryContext)
    {
        this.currentUserService = currentUserService;
        this.sieveProcessor = sieveProcessor;
    }

    /// <summary>
    /// A missing id and a parameter the user may not view both end in ObjectNotFoundException.
    /// </summary>
    public async Task<ParameterDTO> GetPageData(int id, CancellationToken ct = default)
    {
        var parameter = await GetVisibleParameters()
            .FirstOrDefaultAsync(x => x.ParameterId == id, ct);
        if (parameter == null)
        {
            throw new ObjectNotFoundException("Parameter with provided ID (" + id + ") does not exist.");
        }

        // Each builder step reads the same loaded entity, and Build returns the assembled DTO.
        return new ParameterDTOBuilder()
            .SetBaseData(parameter)
            .SetMetadata(parameter)
            .SetDescription(parameter)
            .SetDescriptionSource(parameter)
            .Build();
    }

    /// <summary>
    /// Filtered, sorted and paged by the grid's Sieve model.
    /// </summary>
    public async Task<IEnumerable<EntityFrameworkModel.Models.Parameters>> GetParameters(SieveModel sieveModel, CancellationToken ct = default)
    {
        // Sieve is applied to the already ordered visible set, and the resulting page is loaded
        // into a list.
        return await sieveProcessor
            .Apply(sieveModel, GetVisibleParameters())
            .ToListAsync(ct);
    }

    /// <summary>
    /// Filtering only, so the count covers every page of the grid.
    /// </summary>
    public Task<int> GetParameterCount(SieveModel sieveModel, CancellationToken ct = default)
    {
        return sieveProcessor
            .ApplyFiltering(sieveModel, GetVisibleParameters())
            .CountAsync(ct);
    }

    /// <summary>
    /// The owner key is whichever of the two ids is set. A report parameter with ProcedureId null
    /// and ReportId 7 sorts under 7, and OrdinalPosition then orders the parameters within that
    /// owner.
    /// </summary>
    private IQueryable<EntityFrameworkModel.Models.Parameters> GetVisibleParameters()
    {
        return RepositoryContext.Parameters.AsNoTracking()
            .FilterByDocumentationView(RepositoryContext, currentUserService)
            .OrderBy(x => x.ProcedureId ?? x.ReportId)
            .ThenBy(x => x.OrdinalPosition);
    }
}
