/*
 * Defines a reusable EF Core select projection that turns a Columns row into a new Columns object.
 * The result holds the row's own scalar values, a trimmed list of InverseParent entries, a stub
 * Table and, when a lookup is linked, a stub Lookup. Because the projection is an expression tree
 * and not compiled code, a query provider can translate it into SQL. Only the listed columns and
 * the values joined from related rows are then read, not whole related entities. Callers pass the
 * property to Select on a Columns query, and the class keeps no state between uses.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Columns
{
    using Lookups = Brivitro.Repository.EntityFrameworkModel.Models.Lookups;
    using Tables = Brivitro.Repository.EntityFrameworkModel.Models.Tables;
    /// <summary>
    /// Has no fields, and its only member hands out the projection, so the class serves as the one
    /// shared definition of the shape that column reads return.
    /// </summary>
    public static class ColumnProjections
    {
        /// <summary>
        /// Typed as Expression&lt;Func&lt;Columns, Columns&gt;&gt; so it can be passed to
        /// Queryable.Select and translated, not run in memory row by row. Any member of Columns not
        /// assigned in the initializer below keeps its default value in the result, so a new entity
        /// property reaches callers only once a matching line is added here. The same holds for
        /// navigation members other than InverseParent, Table and Lookup. Results have the entity
        /// type but are new instances built by the projection, so the context does not track them
        /// as the rows they came from.
        /// </summary>
        public static System.Linq.Expressions.Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Columns, Brivitro.Repository.EntityFrameworkModel.Models.Columns>> GetColumn
        {
            // Each read of the getter evaluates the lambda again and builds a new expression tree
            // of the same shape; there is no cached instance.
            get
            {
                // Scalar members, including Field1 to Field100 and the profiling statistics, are
                // copied one to one. InverseParent is reduced to ColumnId and ParentId per item,
                // which identifies the related columns without loading their data. Table always
                // gets an object carrying only TableId and DatabaseId. Lookup depends on LookupId,
                // not on the navigation itself. For a column with LookupId 7 the result holds a
                // Lookups object with that lookup's id, Title, Name, DatabaseId and
                // WorkflowStatusId, while a null LookupId yields Lookup = null.
                return column => new Brivitro.Repository.EntityFrameworkModel.Models.Columns
                {
                    ColumnId = column.ColumnId,
                    Title = column.Title, 
                    Name = column.Name,
                    Source = column.Source,
                    Path = column.Path,
                    Sort = column.Sort,
                    OrdinalPosition = column.OrdinalPosition,
                    TableId = column.TableId,
                    ParentId = column.ParentId,
                    Level = column.Level,
                    ItemType = column.ItemType,
                    IsComputed = column.IsComputed,
                    ComputedFormula = column.ComputedFormula,
                    IsIdentity = column.IsIdentity,
                    DataLength = column.DataLength,
                    Datatype = column.Datatype, 
                    PrimaryKey = column.PrimaryKey,
                    Status = column.Status,
                    Nullable = column.Nullable,
                    DefaultValue = column.DefaultValue,
                    DefaultDef = column.DefaultDef,
                    CreatedBy = column.CreatedBy, 
                    CreationDate = column.CreationDate, 
                    ModifiedBy = column.ModifiedBy, 
                    LastModificationDate = column.LastModificationDate, 
                    Description = column.Description, 
                    ProfilingDate = column.ProfilingDate, 
                    ProfilingDataType = column.ProfilingDataType, 
                    RowCount = column.RowCount, 
                    ValuesNullRowCount = column.ValuesNullRowCount, 
                    ValuesEmptyRowCount = column.ValuesEmptyRowCount, 
                    ValuesDistinctRowCount = column.ValuesDistinctRowCount, 
                    ValuesNondistinctRowCount = column.ValuesNondistinctRowCount, 
                    ValuesDefaultRowCount = column.ValuesDefaultRowCount, 
                    ValuesUniqueValues = column.ValuesUniqueValues, 
                    ValueMin = column.ValueMin, 
                    ValueMax = column.ValueMax, 
                    ValueAvg = column.ValueAvg, 
                    ValueStddev = column.ValueStddev, 
                    ValueVar = column.ValueVar, 
                    ValueMinString = column.ValueMinString,
                    ValueMaxString = column.ValueMaxString,
                    ValueMinDate = column.ValueMinDate,
                    ValueMaxDate = column.ValueMaxDate, 
                    StringLengthMin = column.StringLengthMin,
                    StringLengthMax = column.StringLengthMax, 
                    StringLengthAvg = column.StringLengthAvg, 
                    StringLengthStddev = column.StringLengthStddev, 
                    StringLengthVar = column.StringLengthVar, 
                    ValuesListMode = column.ValuesListMode, 
                    ValuesListRowsCount = column.ValuesListRowsCount, 
                    LookupId = column.LookupId, 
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
                    DescriptionAi = column.DescriptionAi,
                    DescriptionAiBy = column.DescriptionAiBy,
                    DescriptionSource = column.DescriptionSource,
                    InverseParent = column.InverseParent.Select(parentColumn =>
                        new Brivitro.Repository.EntityFrameworkModel.Models.Columns()
                        {
                            ColumnId = parentColumn.ColumnId,
                            ParentId = parentColumn.ParentId
                        }).ToList(),
                    Table = new Tables()
                    {
                        TableId = column.Table.TableId,
                        DatabaseId = column.Table.DatabaseId
                    },
                    Lookup = column.LookupId.HasValue
                        ? new Lookups()
                        {
                            LookupId = column.Lookup.LookupId,
                            Title = column.Lookup.Title,
                            Name = column.Lookup.Name,
                            DatabaseId = column.Lookup.DatabaseId,
                            WorkflowStatusId = column.Lookup.WorkflowStatusId
                        }
                        : null,
                };
            }
        }
    }
}
