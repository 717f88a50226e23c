using Brivitro.DataQuality.Models;
using Brivitro.DataQuality.Models.FailedRows.Common;
using Brivitro.DataQuality.Models.FailedRows.Providers;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Shared.Enums;

namespace Brivitro.DataQuality.Services.QueriesProviders;

/// <summary>
/// Builds the query that reads the saved columns of the rows failing a rule instance.
/// </summary>
public interface IFailedRowsQueryProvider
{
    DataQualityResult<FailedRowsQuery> Provide(
        FailedRowsQueryProviderContext context,
        SharedDatabaseTypeEnum.DatabaseType databaseType,
        InstanceQueryProcessedData instanceQueryProcessedData);
}
