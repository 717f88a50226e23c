/*
 * Lists glossaries as simple data-source DTOs. The handler asks the glossaries repository for its
 * any-child-visibility projection and wraps that list in a collection response.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Glossaries;
using Brivitro.Public.Models.Public.v1.Common;
using System.Threading.Tasks;
using System.Threading;
using Brivitro.UserContext.Features.User;

namespace Brivitro.Application.Features.Glossaries.Queries.GetVisibleGlossaries;

/// <summary>
/// The record has no fields, so all of its instances are equal. Any selection of glossaries comes
/// from the repository, which is injected directly instead of being reached through a unit of work.
/// </summary>
public record GetVisibleGlossariesQuery : IQueryRequest<CollectionResponse<SimpleDataSourceDTO>>;

internal sealed class GetVisibleGlossariesQueryHandler : IQueryRequestHandler<GetVisibleGlossariesQuery, CollectionResponse<SimpleDataSourceDTO>>
{
    private readonly IGlossariesRepository glossariesRepository;

    public GetVisibleGlossariesQueryHandler(IGlossariesRepository glossariesRepository)
    {
        this.glossariesRepository = glossariesRepository;
    }

    public async Task<Result<CollectionResponse<SimpleDataSourceDTO>>> Handle(GetVisibleGlossariesQuery request, CancellationToken cancellationToken)
    {
        var result = await this.glossariesRepository.ProjectToAnyChildVisibilityListAsync<SimpleDataSourceDTO>(cancellationToken);
        return new CollectionResponse<SimpleDataSourceDTO>(result);
    }
}
