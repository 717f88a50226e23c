/*
 * Extends the base builder for tables without a primary key, adding row count statistics alongside
 * the shared asset fields.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.CommonModels.Models.Features.Tables;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using StewardHubQueryMappings = Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

namespace Brivitro.Application.Features.StewardHub.Builders;

public class StewardHubTablesWithoutPKDTOBuilder : StewardHubBaseDTOBuilder<Brivitro.Persistence.Common.Models.StewardHub.TableWithoutPKDTO, StewardHubQueryMappings.TableWithoutPKModel>
{
    /// <summary>
    /// This is a covariant return override (C# 9), so chained calls stay typed as this builder. A
    /// null model returns early with nothing set. Otherwise base.SetAsset fills Asset first, then
    /// TableStats holds the raw row count and its logarithmic-scale percentage.
    /// </summary>
    public override StewardHubTablesWithoutPKDTOBuilder SetAsset(StewardHubQueryMappings.TableWithoutPKModel model)
    {
        if (model is null)
        {
            return this;
        }

        base.SetAsset(model);
        dto.TableStats = new TableStatsDTO
        {
            Percentage = PercentageCalculator.LogarithmicScale(model.StatsRowCount),
            RowCount = model.StatsRowCount
        };

        return this;
    }
}
