/*
 * Lists assets that are not linked to any domain of the requested type, using the request's Sieve
 * options. Each asset is tagged with its source. Sources come from data sources and glossaries,
 * both projected to the same DTO and joined into one list, so an asset's DataSourceId can resolve
 * to either kind. The validator checks the requested domain type with MustSelfEditOrAnyChildren
 * against the domain permission repository.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.StewardHub.Builders;
using Brivitro.Application.Features.StewardHub.Extensions;
using Brivitro.CommonModels.Models.Features.DataSources;
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Common.Models.StewardHub;
using Brivitro.Public.Models.Public.v1.Common;
using FluentValidation;
using MediatR;
using Sieve.Models;
using System.Threading;

namespace Brivitro.Application.Features.StewardHub.Queries.GetUnlinkedObjectsToDomain;
internal sealed class GetUnlinkedObjectsToDomainQueryHandler : IQueryRequestHandler<GetUnlinkedObjectsToDomainQuery, CollectionResponse<StewardHubAssetDTO>>
{
    private readonly IUnitOfWork unitOfWork;

    public GetUnlinkedObjectsToDomainQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<StewardHubAssetDTO>>> Handle(GetUnlinkedObjectsToDomainQuery request, CancellationToken cancellationToken)
    {
        // The query wraps its Sieve options in a SieveModel property, so they are passed
        // separately from the domain type.
        var assets = await unitOfWork.StewardHubCompositeRepository.GetUnlinkedObjectsToDomain(request.SieveModel, request.DomainType, cancellationToken);
        var dataSources = await GetDataSources(cancellationToken);

        return new CollectionResponse<StewardHubAssetDTO>(assets.Select(asset => new StewardHubAssetDTOBuilder()
            .SetAsset(asset)
            .SetDataSource(asset.DataSourceId, dataSources)
            .Build()));
    }

    /// <summary>
    /// Unlike the other handlers, this list also includes glossaries, because unlinked objects can
    /// come from either source kind.
    /// </summary>
    private async Task<IList<SimpleDataSourceDTO>> GetDataSources(CancellationToken cancellationToken = default)
    {
        var dataSources = await unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceDTO>(cancellationToken);
        var glossaries = await unitOfWork.GlossariesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceDTO>(cancellationToken);

        // Concat keeps order, with data sources first and then glossaries, and ToList turns the
        // result into one list for the builders to search.
        return dataSources.Concat(glossaries).ToList();
    }
}

public class GetUnlinkedObjectsToDomainQueryValidator : AbstractValidator<GetUnlinkedObjectsToDomainQuery>
{
    public GetUnlinkedObjectsToDomainQueryValidator(IUnitOfWork unitOfWork)
    {
        // The rule receives the domain permission repository from the injected unit of work, so
        // this validator needs a database-backed dependency.
        RuleFor(query => query.DomainType).MustSelfEditOrAnyChildren(unitOfWork.DomainPermissionsRepository);
    }
}
