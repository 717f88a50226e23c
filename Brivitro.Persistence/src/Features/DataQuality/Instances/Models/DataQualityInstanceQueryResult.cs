/*
 * Groups the entities loaded for one instance: its instance row, column and table, plus a nullable
 * last run.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.DataQuality.Instances.Models;
using Columns = Brivitro.Repository.EntityFrameworkModel.Models.Columns;

public class DataQualityInstanceQueryResult
{
    public DqRuleInstances Instance { get; init; }
    public Columns Column { get; init; }
    public Tables Table { get; init; }
    public DqRuleRuns? LastRun { get; init; }
}
