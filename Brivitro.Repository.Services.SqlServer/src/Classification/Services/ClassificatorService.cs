/*
 * Loads one classificator row by its id through the repository context inherited from BaseService,
 * and turns it into a ClassificatorDTO with the builder's Default method.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Classification.DTO;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Features.Classification.Builders;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Classification.Services;

public class ClassificatorService : BaseService
{
    public ClassificatorService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public async Task<ClassificatorDTO> GetClassificator(int id, CancellationToken cancellationToken = default)
    {
        // If no row has this ClassificatorId, this is null and reaches Default unchanged. The
        // token can cancel the query.
        var classificator = await RepositoryContext
            .Classificators
            .FirstOrDefaultAsync(x => x.ClassificatorId == id, cancellationToken);

        return new ClassificatorDTOBuilder()
            .Default(classificator);
    }
}
