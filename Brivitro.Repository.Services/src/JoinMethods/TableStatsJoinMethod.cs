/*
 * Turns a Tables entity's stored usage statistics into a TableStatsContainerDTO. JoinTableStats
 * fills a full stats block and a filtered row-count block from the same entity, then copies the
 * stats timestamp and filter text onto the container.
 */
using System;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
using Brivitro.CommonModels.Models.Features.Tables;

namespace Brivitro.Repository.Services.JoinMethods
{
    public class TableStatsJoinMethod
    {
        public TableStatsContainerDTO JoinTableStats(Tables data)
        {
            var tableStats = new TableStatsContainerDTO();

            // A null entity yields an empty container rather than null, so callers can read its
            // properties without a null check.
            if (data == null)
            {
                return tableStats;
            }

            // SpecifyKind only labels each nullable timestamp as UTC without shifting the stored
            // value, and a missing timestamp stays null.
            tableStats.CurrentTableStats = new TableStatsDTO()
            {
                Percentage = PercentageCalculator.LogarithmicScale(data.StatsRowCount),
                RowCount = data.StatsRowCount,
                LastUserQuery = data.LastQueryDatetime.HasValue ? DateTime.SpecifyKind(data.LastQueryDatetime.Value, DateTimeKind.Utc) : null,
                NumberOfQueries = data.NumberOfUserQueries,
                LastUserUpdate = data.LastUserUpdate.HasValue ? DateTime.SpecifyKind(data.LastUserUpdate.Value, DateTimeKind.Utc) : null,
                NumberOfUpdates = data.NumberOfUserUpdates,
                LastLoadTime = data.LastLoadTime.HasValue ? DateTime.SpecifyKind(data.LastLoadTime.Value, DateTimeKind.Utc) : null,
                StatisticsDateTime = data.StatsDatetime.HasValue ? DateTime.SpecifyKind(data.StatsDatetime.Value, DateTimeKind.Utc) : null,
            };

            // Without a filtered count the unfiltered one is used, so a table with 500 rows and no
            // filtered count shows 500 in both blocks.
            tableStats.CurrentFilteredTableStats = new TableStatsDTO()
            {
                Percentage = PercentageCalculator.LogarithmicScale(data.StatsRowCountFiltered ?? data.StatsRowCount),
                RowCount = data.StatsRowCountFiltered ?? data.StatsRowCount,
            };

            // CreationDate takes StatsDatetime with its original kind, not the UTC-labelled copy.
            tableStats.CreationDate = data.StatsDatetime;
            tableStats.TableStatsFilter = data.StatsWhereFilter;

            return tableStats;
        }
    }
}
