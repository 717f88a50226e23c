/*
 * Holds one flat row per column rule instance, joining the instance settings, the rule definition,
 * the latest run figures, and the column, table and database it targets. OrderDefault sorts
 * queries of these rows by StartDate, SeverityIndex, Status, DatabaseTitle, the two display-name
 * filters and RuleName.
 */
namespace Brivitro.Persistence.Features.DataQuality.Instances.Models;

public class DataQualityColumnInstanceRaw
{
    public int RuleInstanceId { get; init; }
    public string RuleInstanceIdFilter { get; init; }
    public string Parameters { get; init; }
    public string Description { get; init; }
    public int SeverityIndex { get; init; }
    public bool? Enabled { get; init; }
    public string Filter { get; init; }
    public bool SaveFailedRows { get; init; }
    public string FailedRowsColumnsIds { get; init; }
    public string FailedRowsColumnsAdditional { get; init; }
    public string OrderByColumns { get; init; }
    public bool NullIsError { get; init; }
    /// <summary>
    /// Uses set, unlike most properties here, so it can be assigned after the row has been built.
    /// </summary>
    public bool CanEdit { get; set; }
    public int RuleId { get; init; }
    public string RuleName { get; init; }
    public string RuleType { get; init; }
    public string RuleObjectType { get; init; }
    public string RuleLibrary { get; init; }
    public string RuleDimension { get; init; }
    public string RuleDescription { get; init; }
    public string RuleDataTypes { get; init; }
    public string RuleRestrictions { get; init; }
    public string Definition { get; init; }
    public string TestedRowsCountDefinition { get; init; }
    /// <summary>
    /// Also settable after construction, like CanEdit.
    /// </summary>
    public bool RuleIsBuiltIn { get; set; }
    public bool NullCanBeError { get; init; }
    public string Status { get; init; }
    public long? TestedRows { get; init; }
    public long? FailedRows { get; init; }
    /// <summary>
    /// TestedRows, FailedRows and StartDate are nullable, so a row can carry no run figures;
    /// OrderDefault reads StartDate.Value inside a translated query, where a missing date becomes a
    /// SQL null rather than an exception.
    /// </summary>
    public DateTime? StartDate { get; init; }
    public string Errors { get; init; }
    public int ColumnId { get; init; }
    public string ColumnName { get; init; }
    public string ColumnTitle { get; init; }
    public string ColumnDisplayNameFilter { get; init; }
    public string ColumnItemType { get; init; }
    public string ColumnStatus { get; init; }
    public string ColumnSource { get; init; }
    public int TableId { get; init; }
    public string TableObjectType { get; init; }
    public string TableSubType { get; init; }
    public string TableName { get; init; }
    public string TableTitle { get; init; }
    public string TableStatus { get; init; }
    public string TableSource { get; init; }
    public bool? ShowSchemaOverride { get; init; }
    public bool? ShowSchema { get; init; }
    public string Schema { get; init; }
    /// <summary>
    /// One of the string sort keys in OrderDefault, after DatabaseTitle and before
    /// ColumnDisplayNameFilter.
    /// </summary>
    public string TableDisplayNameFilter { get; init; }
    public int DatabaseId { get; init; }
    public string DatabaseTitle { get; init; }
    public string DatabaseClass { get; init; }
    public string DatabaseType { get; init; }
}
