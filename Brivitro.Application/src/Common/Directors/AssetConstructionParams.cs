/*
 * Carries everything the director needs to build a batch of asset responses: the assets, their
 * candidate parents, and the data source and domain lists used to resolve each asset's source.
 */
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using System.Collections.Generic;

namespace Brivitro.Application.Common.Directors;

#nullable enable
internal sealed class AssetConstructionParams
{
    public required IReadOnlyList<BaseAssetModel> Assets { get; init; }
    public required IReadOnlyList<BaseAssetModel> Parents { get; init; }
    public required IReadOnlyList<SimpleDataSourceDTO> DataSources { get; init; }
    public required IReadOnlyList<SimpleDomainResponse> SimpleDomains { get; init; }
}
