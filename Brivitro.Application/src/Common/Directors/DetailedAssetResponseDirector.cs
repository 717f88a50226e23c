/*
 * Turns a batch of asset models into detailed responses by driving one shared builder through
 * reset, asset, parent, data source and build for each asset, collecting the results into a list.
 */
using Brivitro.Application.Common.Builders;
using Brivitro.Application.Common.Models;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Application.Common.Directors;

#nullable enable
internal sealed class DetailedAssetResponseDirector
{
    private readonly DetailedAssetResponseBuilder builder;

    public DetailedAssetResponseDirector(DetailedAssetResponseBuilder builder)
    {
        this.builder = builder;
    }

    public IReadOnlyList<DetailedAssetResponse> Construct(AssetConstructionParams constructionParams)
    {
        return [.. constructionParams.Assets.Select(asset =>
        {
            // A parent must match on both id and type; with no match, null goes to SetParentAsset.
            var parent = constructionParams.Parents.FirstOrDefault(p =>
                p.Id == asset.ParentId && p.Type == asset.ParentType);
            // Reset is called first because one builder instance serves every asset in the batch.
            return builder.Reset().SetAsset(asset).SetParentAsset(parent)
                .SetDataSource(asset, constructionParams.DataSources, constructionParams.SimpleDomains)
                .Build();
        })];
    }
}
