/*
 * Read-only shapes for a data quality rule instance attached to a column.
 * DataQualityColumnInstance ties together the column, its parent, its source, the instance
 * settings, the rule definition and the latest run. All properties use init accessors, so they are
 * set in an object initializer and cannot be reassigned afterwards. None of these classes holds
 * any logic.
 */
using System;
using System.Collections.Generic;
using Brivitro.Application.Features.DataQuality._Common.Models;
using Brivitro.DataQuality.Models.JsonParsers;
using Brivitro.Persistence.Features.DataQuality.Common.Enums;

namespace Brivitro.Application.Features.DataQuality.Columns.Queries.Common.Models {
    public sealed class DataQualityColumnInfo {
        public int Id { get; init; }
        public string Type { get; init; }
        public string SubType { get; init; }
        public string DisplayName { get; init; }
        public string Status { get; init; }
        public string Source { get; init; }
    }

    /// <summary>
    /// Settings of one rule instance. Enabled is nullable, so besides true and false it can also
    /// hold no value.
    /// </summary>
    public sealed class DataQualityInstanceInfo {
        public int InstanceId { get; init; }
        public IReadOnlyList<RuleInstanceParameter> Parameters { get; init; }
        public string Description { get; init; }
        public int Severity { get; init; }
        public bool? Enabled { get; init; }
        public string Filter { get; init; }
        public bool SaveFailedRows { get; init; }
        public FailedRowDataFields FailedRowsColumnsIds { get; init; }
        public FailedRowDataFields FailedRowsColumnsAdditional { get; init; }
        public FailedRowSortFields OrderByColumns { get; init; }
        public bool NullIsError { get; init; }
        public bool CanEdit { get; init; }
    }

    /// <summary>
    /// Outcome of the most recent run. Its counts, validity and start date are nullable, so readers
    /// must handle missing values.
    /// </summary>
    public sealed class LastInstanceRun {
        public DataQualityStatus Status { get; init; }
        public long? TestedRows { get; init; }
        public long? FailedRows { get; init; }
        public double? Validity { get; init; }
        public DateTime? StartDate { get; init; }
        public string Errors { get; init; }
    }

    public sealed class DataQualityColumnInstance {
        public DataQualityColumnInfo DataQualityColumnInfo { get; init; }
        public DataQualityParentInfo DataQualityParentInfo { get; init; }
        public DataQualitySourceInfo DataQualitySourceInfo { get; init; }
        public DataQualityInstanceInfo InstanceInfo { get; init; }
        public DataQualityDefinition Definition { get; init; }
        public LastInstanceRun LastInstanceRun { get; init; }
    }

    /// <summary>
    /// Same fields as DataQualityColumnInfo, kept as a separate type for the column's parent.
    /// </summary>
    public sealed class DataQualityParentInfo
    {
        public int Id { get; init; }
        public string Type { get; init; }
        public string SubType { get; init; }
        public string DisplayName { get; init; }
        public string Status { get; init; }
        public string Source { get; init; }
    }

    /// <summary>
    /// Unlike the other classes here it is not sealed, and it has no Status or Source.
    /// </summary>
    public class DataQualitySourceInfo {
        public int Id { get; init; }
        public string Type { get; init; }
        public string SubType { get; init; }
        public string DisplayName { get; init; }
    }
}
