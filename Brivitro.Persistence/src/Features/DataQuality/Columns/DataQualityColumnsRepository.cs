/*
 * Reads data quality figures for a set of columns. For each rule instance attached to one of the
 * given column ids, it builds a summary row holding the tested and failed row counts from that
 * instance's latest run. GetSummaryAsync sends the query built by GetSummaryBaseQuery and turns
 * the results into a list.
 */
using Brivitro.Persistence.Features.DataQuality.Columns.Interfaces;
using Brivitro.Persistence.Features.DataQuality.Summaries.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Brivitro.Persistence.Features.DataQuality.Columns
{
    internal sealed class DataQualityColumnsRepository : IDataQualityColumnsRepository
    {
        #region Fields / properties

        private readonly CustomRepositoryContext _customRepositoryContext;

        #endregion
        #region Constructor

        public DataQualityColumnsRepository(CustomRepositoryContext customRepositoryContext)
        {
            _customRepositoryContext = customRepositoryContext;
        }
        #endregion

        #region GetSummaryAsync
        public async Task<IReadOnlyList<DataQualitySummaryRaw>> GetSummaryAsync(int[] columnIds, CancellationToken cancellationToken = default)
        {
            return await GetSummaryBaseQuery(columnIds).ToListAsync(cancellationToken);
        }

        private IQueryable<DataQualitySummaryRaw> GetSummaryBaseQuery(int[] columnIds)
        {
            // Instances store their object type as a string, so the column enum value is converted
            // here for the filter. Without this check, instances on other object types whose ids
            // match a column id would be included.
            var columnObjectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column);

            // There is one row per rule instance, so a column with several instances gives several
            // rows. Duplicate ids add no rows, and an empty array yields an empty list. Both
            // counts come from the run with the latest CreationDate, and an instance with no runs
            // gets default values.
            return _customRepositoryContext.DqRuleInstances
              .Include(instance => instance.Rule)
              .Where(instance => columnIds.Contains(instance.ObjectId) && instance.ObjectType == columnObjectType)
              .Select(instance => new DataQualitySummaryRaw
              {
                  TestedRows = _customRepositoryContext.DqRuleRuns
                                      .Where(run => instance.RuleInstanceId == run.RuleInstanceId)
                                      .OrderByDescending(run => run.CreationDate)
                                      .Select(run => run.TestedRows)
                                      .FirstOrDefault(),
                  FailedRows = _customRepositoryContext.DqRuleRuns
                                      .Where(run => instance.RuleInstanceId == run.RuleInstanceId)
                                      .OrderByDescending(run => run.CreationDate)
                                      .Select(run => run.FailedRows)
                                      .FirstOrDefault()
              });
        }
        #endregion
    }
}
