/*
 * Builds the Entity Framework select expressions that the column services use to load column rows
 * with their related rows. Each public property hands out one of two private shapes:
 * ColumnWithParents grafts the parent column, the owning table or report with its database, and
 * the lookup onto ColumnProjections.GetColumn; ColumnWithKeys grafts the unique constraints and
 * their constraint onto ColumnWithParents. Extend does the grafting on the expression trees, so
 * each shape stays one member-init lambda. A related row is built only when its foreign key is
 * set, and the copied parent column is given no relations of its own.
 */
using System.Linq.Expressions;
using Brivitro.Repository.Services.Tools;
using EfModels = Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Columns.Services;

/// <summary>
/// Select shapes of column rows for the column services: every column value and custom field, its child column ids, and the parent column, table or report (with its data source) and lookup.
/// </summary>
public static class ColumnsServiceQueryProjections
{
    /// <summary>
    /// Overview of one column: parent asset, parent column and lookup for the builders.
    /// </summary>
    public static Expression<Func<EfModels.Columns, EfModels.Columns>> GetOverviewProjection => ColumnWithParents;

    /// <summary>
    /// Page header of one column.
    /// </summary>
    public static Expression<Func<EfModels.Columns, EfModels.Columns>> GetPageDataProjection => ColumnWithParents;

    /// <summary>
    /// Report grid columns; child ids tell which rows have subcolumns.
    /// </summary>
    public static Expression<Func<EfModels.Columns, EfModels.Columns>> GetReportColumnsProjection => ColumnWithParents;

    /// <summary>
    /// Columns of one table or report with their keys, for the hierarchy view.
    /// </summary>
    public static Expression<Func<EfModels.Columns, EfModels.Columns>> GetAllColumnsInHierarchicalOrderProjection => ColumnWithKeys;

    /// <summary>
    /// Columns for diagrams with their unique constraints, which later filters read.
    /// </summary>
    public static Expression<Func<EfModels.Columns, EfModels.Columns>> GetDiagramColumnsProjection => ColumnWithKeys;

    /// <summary>
    /// ColumnProjections.GetColumn (every column value and custom field, the child column ids) with the members below
    /// added or put in place of its own: the parent column, the table or report with its data source, the fuller lookup.
    /// Built anew on each read as an expression tree, so Entity Framework selects only these columns; the result is a detached copy.
    /// </summary>
    private static Expression<Func<EfModels.Columns, EfModels.Columns>> ColumnWithParents =>
        Extend(ColumnProjections.GetColumn, column => new EfModels.Columns
        {
            DataType = column.DataType,
            SubType = column.SubType,
            IsNullable = column.IsNullable,
            ComputedDefault = column.ComputedDefault,
            DisplayNameFilter = column.DisplayNameFilter,
            Id = column.Id,
            ReportId = column.ReportId,
            DescriptionAiCreationDate = column.DescriptionAiCreationDate,
            Parent = column.ParentId != null
                ? new EfModels.Columns
                {
                    DataType = column.Parent.DataType,
                    SubType = column.Parent.SubType,
                    IsNullable = column.Parent.IsNullable,
                    ComputedDefault = column.Parent.ComputedDefault,
                    DisplayNameFilter = column.Parent.DisplayNameFilter,
                    Id = column.Parent.Id,
                    ColumnId = column.Parent.ColumnId,
                    TableId = column.Parent.TableId,
                    Name = column.Parent.Name,
                    Title = column.Parent.Title,
                    ItemType = column.Parent.ItemType,
                    Source = column.Parent.Source,
                    Status = column.Parent.Status,
                    Path = column.Parent.Path,
                    ValuesUniqueValues = column.Parent.ValuesUniqueValues,
                    ReportId = column.Parent.ReportId,
                    ValuesListMode = column.Parent.ValuesListMode,
                    Datatype = column.Parent.Datatype,
                    Description = column.Parent.Description,
                    RowCount = column.Parent.RowCount,
                    ValuesNullRowCount = column.Parent.ValuesNullRowCount,
                    ParentId = column.Parent.ParentId,
                    Nullable = column.Parent.Nullable,
                    Sort = column.Parent.Sort,
                    Level = column.Parent.Level,
                    ProfilingDataType = column.Parent.ProfilingDataType,
                    IsIdentity = column.Parent.IsIdentity,
                    DefaultValue = column.Parent.DefaultValue,
                    DataLength = column.Parent.DataLength,
                    OrdinalPosition = column.Parent.OrdinalPosition,
                    DescriptionSource = column.Parent.DescriptionSource,
                    LookupId = column.Parent.LookupId,
                    IsComputed = column.Parent.IsComputed,
                    ComputedFormula = column.Parent.ComputedFormula,
                    ValueMin = column.Parent.ValueMin,
                    ValueMax = column.Parent.ValueMax,
                    LastModificationDate = column.Parent.LastModificationDate,
                    ModifiedBy = column.Parent.ModifiedBy,
                    CreationDate = column.Parent.CreationDate,
                    CreatedBy = column.Parent.CreatedBy,
                    DescriptionAi = column.Parent.DescriptionAi,
                    DescriptionAiBy = column.Parent.DescriptionAiBy,
                    PrimaryKey = column.Parent.PrimaryKey,
                    ValuesEmptyRowCount = column.Parent.ValuesEmptyRowCount,
                    ValuesDistinctRowCount = column.Parent.ValuesDistinctRowCount,
                    ValuesNondistinctRowCount = column.Parent.ValuesNondistinctRowCount,
                    StringLengthMax = column.Parent.StringLengthMax,
                    StringLengthMin = column.Parent.StringLengthMin,
                    ValueMinString = column.Parent.ValueMinString,
                    ValueMaxString = column.Parent.ValueMaxString,
                    ValueMinDate = column.Parent.ValueMinDate,
                    ValueMaxDate = column.Parent.ValueMaxDate,
                    StringLengthAvg = column.Parent.StringLengthAvg,
                    StringLengthStddev = column.Parent.StringLengthStddev,
                    StringLengthVar = column.Parent.StringLengthVar,
                    ValueAvg = column.Parent.ValueAvg,
                    ValueStddev = column.Parent.ValueStddev,
                    ValueVar = column.Parent.ValueVar,
                    DescriptionAiCreationDate = column.Parent.DescriptionAiCreationDate,
                    DefaultDef = column.Parent.DefaultDef,
                    ProfilingDate = column.Parent.ProfilingDate,
                    ValuesDefaultRowCount = column.Parent.ValuesDefaultRowCount,
                    ValuesListRowsCount = column.Parent.ValuesListRowsCount,
                }
                : null,
            Table = column.TableId != null
                ? new EfModels.Tables
                {
                    Definition = column.Table.Definition,
                    ObjectType = column.Table.ObjectType,
                    Name = column.Table.Name,
                    Schema = column.Table.Schema,
                    Title = column.Table.Title,
                    DescriptionSource = column.Table.DescriptionSource,
                    DatabaseId = column.Table.DatabaseId,
                    Source = column.Table.Source,
                    Status = column.Table.Status,
                    Subtype = column.Table.Subtype,
                    DescriptionSearch = column.Table.DescriptionSearch,
                    TableId = column.Table.TableId,
                    StatsRowCount = column.Table.StatsRowCount,
                    DescriptionPlain = column.Table.DescriptionPlain,
                    Location = column.Table.Location,
                    StatsDatetime = column.Table.StatsDatetime,
                    StatsRowCountFiltered = column.Table.StatsRowCountFiltered,
                    StatsWhereFilter = column.Table.StatsWhereFilter,
                    DescriptionAi = column.Table.DescriptionAi,
                    Language = column.Table.Language,
                    StatsSource = column.Table.StatsSource,
                    ExternalId = column.Table.ExternalId,
                    LinkedSourceId = column.Table.LinkedSourceId,
                    DbmsCreationDate = column.Table.DbmsCreationDate,
                    DbmsLastModificationDate = column.Table.DbmsLastModificationDate,
                    SynchronizationDate = column.Table.SynchronizationDate,
                    SynchronizedBy = column.Table.SynchronizedBy,
                    LastModificationDate = column.Table.LastModificationDate,
                    ModifiedBy = column.Table.ModifiedBy,
                    CreationDate = column.Table.CreationDate,
                    CreatedBy = column.Table.CreatedBy,
                    DescriptionAiCreationDate = column.Table.DescriptionAiCreationDate,
                    DescriptionAiBy = column.Table.DescriptionAiBy,
                    EmbedUrl = column.Table.EmbedUrl,
                    Url = column.Table.Url,
                    Description = column.Table.Description,
                    LastQueryDatetime = column.Table.LastQueryDatetime,
                    LastUserUpdate = column.Table.LastUserUpdate,
                    LastLoadTime = column.Table.LastLoadTime,
                    NumberOfUserQueries = column.Table.NumberOfUserQueries,
                    NumberOfUserUpdates = column.Table.NumberOfUserUpdates,
                    ParentId = column.Table.ParentId,
                    ParentObjectType = column.Table.ParentObjectType,
                    Database = new EfModels.Databases
                    {
                        DatabaseId = column.Table.Database.DatabaseId,
                        Title = column.Table.Database.Title,
                        Name = column.Table.Database.Name,
                        Class = column.Table.Database.Class,
                        Type = column.Table.Database.Type,
                        ShowSchema = column.Table.Database.ShowSchema,
                        ShowSchemaOverride = column.Table.Database.ShowSchemaOverride,
                    },
                }
                : null,
            Report = column.ReportId != null
                ? new EfModels.Reports
                {
                    Definition = column.Report.Definition,
                    ObjectType = column.Report.ObjectType,
                    Name = column.Report.Name,
                    Schema = column.Report.Schema,
                    Title = column.Report.Title,
                    DescriptionSource = column.Report.DescriptionSource,
                    DatabaseId = column.Report.DatabaseId,
                    Source = column.Report.Source,
                    Status = column.Report.Status,
                    Subtype = column.Report.Subtype,
                    DescriptionSearch = column.Report.DescriptionSearch,
                    Type = column.Report.Type,
                    SubType = column.Report.SubType,
                    DisplayNameFilter = column.Report.DisplayNameFilter,
                    ShowSchema = column.Report.ShowSchema,
                    DataSourceId = column.Report.DataSourceId,
                    ReportId = column.Report.ReportId,
                    DescriptionPlain = column.Report.DescriptionPlain,
                    EmbedUrl = column.Report.EmbedUrl,
                    Url = column.Report.Url,
                    Location = column.Report.Location,
                    Language = column.Report.Language,
                    SynchronizedBy = column.Report.SynchronizedBy,
                    SynchronizationDate = column.Report.SynchronizationDate,
                    DbmsCreationDate = column.Report.DbmsCreationDate,
                    DbmsLastModificationDate = column.Report.DbmsLastModificationDate,
                    ModifiedBy = column.Report.ModifiedBy,
                    LastModificationDate = column.Report.LastModificationDate,
                    CreatedBy = column.Report.CreatedBy,
                    CreationDate = column.Report.CreationDate,
                    Description = column.Report.Description,
                    ParentId = column.Report.ParentId,
                    ParentObjectType = column.Report.ParentObjectType,
                    Database = new EfModels.Databases
                    {
                        DatabaseId = column.Report.Database.DatabaseId,
                        Title = column.Report.Database.Title,
                        Name = column.Report.Database.Name,
                        Class = column.Report.Database.Class,
                        Type = column.Report.Database.Type,
                        ShowSchema = column.Report.Database.ShowSchema,
                        ShowSchemaOverride = column.Report.Database.ShowSchemaOverride,
                    },
                }
                : null,
            Lookup = column.LookupId != null
                ? new EfModels.Lookups
                {
                    ModifiedBy = column.Lookup.ModifiedBy,
                    CreatedBy = column.Lookup.CreatedBy,
                    LastModificationDate = column.Lookup.LastModificationDate,
                    CreationDate = column.Lookup.CreationDate,
                    LookupId = column.Lookup.LookupId,
                    DatabaseId = column.Lookup.DatabaseId,
                    WorkflowStatusId = column.Lookup.WorkflowStatusId,
                    Name = column.Lookup.Name,
                    Title = column.Lookup.Title,
                    DescriptionPlain = column.Lookup.DescriptionPlain,
                    Description = column.Lookup.Description,
                }
                : null,
        });

    /// <summary>
    /// As ColumnWithParents, plus the unique constraints of the column.
    /// </summary>
    private static Expression<Func<EfModels.Columns, EfModels.Columns>> ColumnWithKeys =>
        Extend(ColumnWithParents, column => new EfModels.Columns
        {
            UniqueConstraintsColumns = column.UniqueConstraintsColumns.Select(ucc => new EfModels.UniqueConstraintsColumns
                {
                    ColumnId = ucc.ColumnId,
                    OrdinalPosition = ucc.OrdinalPosition,
                    UniqueConstraintId = ucc.UniqueConstraintId,
                    Status = ucc.Status,
                    UniqueConstraintColumnId = ucc.UniqueConstraintColumnId,
                    UniqueConstraint = new EfModels.UniqueConstraints
                    {
                        UniqueConstraintId = ucc.UniqueConstraint.UniqueConstraintId,
                        PrimaryKey = ucc.UniqueConstraint.PrimaryKey,
                        TableId = ucc.UniqueConstraint.TableId,
                        Source = ucc.UniqueConstraint.Source,
                        Name = ucc.UniqueConstraint.Name,
                        Description = ucc.UniqueConstraint.Description,
                        Status = ucc.UniqueConstraint.Status,
                        Disabled = ucc.UniqueConstraint.Disabled,
                        CreatedBy = ucc.UniqueConstraint.CreatedBy,
                        CreationDate = ucc.UniqueConstraint.CreationDate,
                        LastModificationDate = ucc.UniqueConstraint.LastModificationDate,
                        ModifiedBy = ucc.UniqueConstraint.ModifiedBy,
                        SourceId = ucc.UniqueConstraint.SourceId,
                        TempSyncStatus = ucc.UniqueConstraint.TempSyncStatus,
                        UpdateId = ucc.UniqueConstraint.UpdateId,
                    },
                }).ToList(),
        });

    /// <summary>
    /// The initializer of baseProjection with the members of extra added, or put in place of the same members of
    /// baseProjection, bound to one parameter, so Entity Framework still sees one select.
    /// </summary>
    private static Expression<Func<EfModels.Columns, EfModels.Columns>> Extend(
        Expression<Func<EfModels.Columns, EfModels.Columns>> baseProjection, Expression<Func<EfModels.Columns, EfModels.Columns>> extra)
    {
        // Both projections must have an object initializer (new Columns { ... }) as their body;
        // any other lambda body makes this cast, or the one below, throw InvalidCastException.
        var initializer = (MemberInitExpression)baseProjection.Body;
        // ReplaceVisitor is given extra's parameter and the base projection's parameter, so the
        // added bindings read from the same column parameter as the base bindings; the result
        // keeps baseProjection.Parameters, and a binding still tied to extra's parameter would not
        // be bound by it.
        var added = (MemberInitExpression)new ReplaceVisitor(extra.Parameters[0], baseProjection.Parameters[0]).Visit(extra.Body);
        // Members are matched by name only, so a member that extra binds overrides the base
        // binding of that name; for example, a base binding Id = column.Id and an added binding of
        // Id give one Id binding, taken from extra.
        var names = added.Bindings.Select(binding => binding.Member.Name).ToHashSet();
        // The base NewExpression is kept, the base bindings that extra does not override stay in
        // their order, and the added bindings follow them. ColumnWithKeys shows the chaining: its
        // base is ColumnWithParents, itself already extended, so the result holds the GetColumn
        // bindings that neither step overrides, then the parent, table, report and lookup
        // bindings, then UniqueConstraintsColumns.
        return Expression.Lambda<Func<EfModels.Columns, EfModels.Columns>>(initializer.Update(initializer.NewExpression,
            initializer.Bindings.Where(binding => !names.Contains(binding.Member.Name)).Concat(added.Bindings)), baseProjection.Parameters);
    }
}
