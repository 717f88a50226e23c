/*
 * Builds one response per portal activity asset, keeping the order of Assets. For each asset,
 * Construct finds the parent in Parents and runs the asset, that parent, and the data source and
 * domain lists through the shared DetailedAssetResponseBuilder. It then copies the built parts and
 * the asset's creation date into a PortalActivityResponse.
 */
using Brivitro.Application.Common.Builders;
using Brivitro.Application.Features.PortalActivity.Models;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Features.PortalActivity.Models;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Application.Features.PortalActivity.Builders;

internal class PortalActivityResponseDirector
{
    /// <summary>
    /// One builder instance is reused for every asset in every Construct call.
    /// </summary>
    private DetailedAssetResponseBuilder bdv;

    public PortalActivityResponseDirector(DetailedAssetResponseBuilder builder)
    {
        this.bdv = builder;
    }

    public IReadOnlyList<PortalActivityResponse> Construct(PortalActivityConstructionParams constructionParams)
    {
        return constructionParams.Assets.Select(asset =>
        {
            // Both Id and type must match; if nothing matches, null is passed to SetParentAsset.
            var portalActivityAssetParent = constructionParams.Parents.FirstOrDefault(p => p.Id == asset.ParentId && p.Type == asset.ParentType);

            // Reset comes first so that values set for the previous asset do not carry into this
            // one.
            var type = bdv
                .Reset()
                .SetAsset(asset)
                .SetParentAsset(portalActivityAssetParent)
                .SetDataSource(asset, constructionParams.DataSources, constructionParams.SimpleDomains)
                .Build();

            return new PortalActivityResponse
            {
                CreationDate = asset.CreationDate,
                Asset = type.Asset,
                ParentAsset = type.ParentAsset,
                DataSource = type.DataSource,
            };
        }).ToList();
    }

    /// <summary>
    /// The init-only properties are all required, so a caller must supply all four lists when
    /// creating the object.
    /// </summary>
    public sealed class PortalActivityConstructionParams
    {
        public required IReadOnlyList<PortalActivityAsset> Assets { get; init; }
        public required IReadOnlyList<BaseAssetModel> Parents { get; init; }
        public required IReadOnlyList<SimpleDataSourceDTO> DataSources { get; init; }
        public required IReadOnlyList<SimpleDomainResponse> SimpleDomains { get; init; }
    }
}
