using System.Linq.Expressions;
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
    /// Built anew on each read as an expression tree, so Entity Framework selects only these columns; the result is a detached copy.
    /// </summary>
    private static Expression<Func<EfModels.Columns, EfModels.Columns>> ColumnWithParents =>
        column => new EfModels.Columns
        {
            Field1 = column.Field1,
            Field2 = column.Field2,
            Field3 = column.Field3,
            Field4 = column.Field4,
            Field5 = column.Field5,
            Field6 = column.Field6,
            Field7 = column.Field7,
            Field8 = column.Field8,
            Field9 = column.Field9,
            Field10 = column.Field10,
            Field11 = column.Field11,
            Field12 = column.Field12,
            Field13 = column.Field13,
            Field14 = column.Field14,
            Field15 = column.Field15,
            Field16 = column.Field16,
            Field17 = column.Field17,
            Field18 = column.Field18,
            Field19 = column.Field19,
            Field20 = column.Field20,
            Field21 = column.Field21,
            Field22 = column.Field22,
            Field23 = column.Field23,
            Field24 = column.Field24,
            Field25 = column.Field25,
            Field26 = column.Field26,
            Field27 = column.Field27,
            Field28 = column.Field28,
            Field29 = column.Field29,
            Field30 = column.Field30,
            Field31 = column.Field31,
            Field32 = column.Field32,
            Field33 = column.Field33,
            Field34 = column.Field34,
            Field35 = column.Field35,
            Field36 = column.Field36,
            Field37 = column.Field37,
            Field38 = column.Field38,
            Field39 = column.Field39,
            Field40 = column.Field40,
            Field41 = column.Field41,
            Field42 = column.Field42,
            Field43 = column.Field43,
            Field44 = column.Field44,
            Field45 = column.Field45,
            Field46 = column.Field46,
            Field47 = column.Field47,
            Field48 = column.Field48,
            Field49 = column.Field49,
            Field50 = column.Field50,
            Field51 = column.Field51,
            Field52 = column.Field52,
            Field53 = column.Field53,
            Field54 = column.Field54,
            Field55 = column.Field55,
            Field56 = column.Field56,
            Field57 = column.Field57,
            Field58 = column.Field58,
            Field59 = column.Field59,
            Field60 = column.Field60,
            Field61 = column.Field61,
            Field62 = column.Field62,
            Field63 = column.Field63,
            Field64 = column.Field64,
            Field65 = column.Field65,
            Field66 = column.Field66,
            Field67 = column.Field67,
            Field68 = column.Field68,
            Field69 = column.Field69,
            Field70 = column.Field70,
            Field71 = column.Field71,
            Field72 = column.Field72,
            Field73 = column.Field73,
            Field74 = column.Field74,
            Field75 = column.Field75,
            Field76 = column.Field76,
            Field77 = column.Field77,
            Field78 = column.Field78,
            Field79 = column.Field79,
            Field80 = column.Field80,
            Field81 = column.Field81,
            Field82 = column.Field82,
            Field83 = column.Field83,
            Field84 = column.Field84,
            Field85 = column.Field85,
            Field86 = column.Field86,
            Field87 = column.Field87,
            Field88 = column.Field88,
            Field89 = column.Field89,
            Field90 = column.Field90,
            Field91 = column.Field91,
            Field92 = column.Field92,
            Field93 = column.Field93,
            Field94 = column.Field94,
            Field95 = column.Field95,
            Field96 = column.Field96,
            Field97 = column.Field97,
            Field98 = column.Field98,
            Field99 = column.Field99,
            Field100 = column.Field100,
            DataType = column.DataType,
            SubType = column.SubType,
            IsNullable = column.IsNullable,
            ComputedDefault = column.ComputedDefault,
            DisplayNameFilter = column.DisplayNameFilter,
            Id = column.Id,
            ColumnId = column.ColumnId,
            TableId = column.TableId,
            Name = column.Name,
            Title = column.Title,
            ItemType = column.ItemType,
            Source = column.Source,
            Status = column.Status,
            Path = column.Path,
            ValuesUniqueValues = column.ValuesUniqueValues,
            ReportId = column.ReportId,
            ValuesListMode = column.ValuesListMode,
            Datatype = column.Datatype,
            Description = column.Description,
            RowCount = column.RowCount,
            ValuesNullRowCount = column.ValuesNullRowCount,
            ParentId = column.ParentId,
            Nullable = column.Nullable,
            Sort = column.Sort,
            Level = column.Level,
            ProfilingDataType = column.ProfilingDataType,
            IsIdentity = column.IsIdentity,
            DefaultValue = column.DefaultValue,
            DataLength = column.DataLength,
            OrdinalPosition = column.OrdinalPosition,
            DescriptionSource = column.DescriptionSource,
            LookupId = column.LookupId,
            IsComputed = column.IsComputed,
            ComputedFormula = column.ComputedFormula,
            ValueMin = column.ValueMin,
            ValueMax = column.ValueMax,
            LastModificationDate = column.LastModificationDate,
            ModifiedBy = column.ModifiedBy,
            CreationDate = column.CreationDate,
            CreatedBy = column.CreatedBy,
            DescriptionAi = column.DescriptionAi,
            DescriptionAiBy = column.DescriptionAiBy,
            PrimaryKey = column.PrimaryKey,
            ValuesEmptyRowCount = column.ValuesEmptyRowCount,
            ValuesDistinctRowCount = column.ValuesDistinctRowCount,
            ValuesNondistinctRowCount = column.ValuesNondistinctRowCount,
            StringLengthMax = column.StringLengthMax,
            StringLengthMin = column.StringLengthMin,
            ValueMinString = column.ValueMinString,
            ValueMaxString = column.ValueMaxString,
            ValueMinDate = column.ValueMinDate,
            ValueMaxDate = column.ValueMaxDate,
            StringLengthAvg = column.StringLengthAvg,
            StringLengthStddev = column.StringLengthStddev,
            StringLengthVar = column.StringLengthVar,
            ValueAvg = column.ValueAvg,
            ValueStddev = column.ValueStddev,
            ValueVar = column.ValueVar,
            DescriptionAiCreationDate = column.DescriptionAiCreationDate,
            DefaultDef = column.DefaultDef,
            ProfilingDate = column.ProfilingDate,
            ValuesDefaultRowCount = column.ValuesDefaultRowCount,
            ValuesListRowsCount = column.ValuesListRowsCount,
            InverseParent = column.InverseParent.Select(child => new EfModels.Columns { ColumnId = child.ColumnId, ParentId = child.ParentId }).ToList(),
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
        };

    /// <summary>
    /// As ColumnWithParents, plus the unique constraints of the column: ColumnWithParents' initializer with one more
    /// member, bound to the same parameter, so Entity Framework still sees one select.
    /// </summary>
    private static Expression<Func<EfModels.Columns, EfModels.Columns>> ColumnWithKeys
    {
        get
        {
            var withParents = ColumnWithParents;
            var initializer = (MemberInitExpression)withParents.Body;
            Expression<Func<EfModels.Columns, List<EfModels.UniqueConstraintsColumns>>> keys = column =>
                column.UniqueConstraintsColumns.Select(ucc => new EfModels.UniqueConstraintsColumns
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
                    }).ToList();
            var keysBody = new ParameterReplacer(keys.Parameters[0], withParents.Parameters[0]).Visit(keys.Body);
            var binding = Expression.Bind(typeof(EfModels.Columns).GetProperty(nameof(EfModels.Columns.UniqueConstraintsColumns)), keysBody);
            return Expression.Lambda<Func<EfModels.Columns, EfModels.Columns>>(
                initializer.Update(initializer.NewExpression, initializer.Bindings.Append(binding)), withParents.Parameters);
        }
    }

    private sealed class ParameterReplacer(ParameterExpression from, ParameterExpression to) : ExpressionVisitor
    {
        protected override Expression VisitParameter(ParameterExpression node) => node == from ? to : node;
    }
}
