/*
 * Defines three reusable select shapes for unique constraints, each an expression tree that Entity
 * Framework can translate into a SQL select list rather than a compiled delegate. The getters
 * build a fresh expression on every call, so callers cannot alter a shared instance. The three
 * shapes share the constraint identity fields, the owning Tables stub (ObjectType, Subtype,
 * TableId) and a nested list of key columns. They differ in how much else is copied: KeyProjection
 * copies the most, KeyOverview drops audit data and the column Path, and KeyPage drops the custom
 * fields and the database class too.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.SqlServer.Features.Keys.Projections
{
    using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;
    /// <summary>
    /// Select shapes for querying keys. Each one builds new entity instances holding only the
    /// listed members, so Entity Framework fetches just those columns and joins and does not track
    /// the results.
    /// </summary>
    public static class KeysProjections
    {
        /// <summary>
        /// The full detail shape: audit fields, all 100 custom fields, the owning table's type, and
        /// each key column with its title, path and database class. Members not listed keep default
        /// values, so code reading them gets null or zero rather than stored data.
        /// </summary>
        public static Expression<System.Func<UniqueConstraints, UniqueConstraints>> KeyProjection
        {
            // The nested Tables built under each Column sets only Database, so
            // Column.Table.TableId stays at its default, and Column.TableId and Column.Status are
            // not copied in this shape. Code that needs a column's table id from a detail result
            // must use the constraint-level TableId instead. No OrderBy is applied to the key
            // columns, so OrdinalPosition is the only value in the result that gives their order.
            // For example, a key on two columns yields a List of two UniqueConstraintsColumns,
            // each carrying one Columns object whose Table.Database.Class is the only value set on
            // that nested Table.
            get
            {
                // Inside the projection, the navigation chain y.Column.Table.Database is turned
                // into SQL joins, so no in-memory null checks are needed here. Only Class is
                // filled on the nested Databases object.
                return uniqueConstraint => new UniqueConstraints
                {
                    UniqueConstraintId = uniqueConstraint.UniqueConstraintId,
                    TableId = uniqueConstraint.TableId,
                    Source = uniqueConstraint.Source,
                    Name = uniqueConstraint.Name,
                    Description = uniqueConstraint.Description,
                    PrimaryKey = uniqueConstraint.PrimaryKey,
                    Status = uniqueConstraint.Status,
                    CreatedBy = uniqueConstraint.CreatedBy,
                    CreationDate = uniqueConstraint.CreationDate,
                    LastModificationDate = uniqueConstraint.LastModificationDate,
                    ModifiedBy = uniqueConstraint.ModifiedBy,
                    Disabled = uniqueConstraint.Disabled,
                    Field1 = uniqueConstraint.Field1,
                    Field2 = uniqueConstraint.Field2,
                    Field3 = uniqueConstraint.Field3,
                    Field4 = uniqueConstraint.Field4,
                    Field5 = uniqueConstraint.Field5,
                    Field6 = uniqueConstraint.Field6,
                    Field7 = uniqueConstraint.Field7,
                    Field8 = uniqueConstraint.Field8,
                    Field9 = uniqueConstraint.Field9,
                    Field10 = uniqueConstraint.Field10,
                    Field11 = uniqueConstraint.Field11,
                    Field12 = uniqueConstraint.Field12,
                    Field13 = uniqueConstraint.Field13,
                    Field14 = uniqueConstraint.Field14,
                    Field15 = uniqueConstraint.Field15,
                    Field16 = uniqueConstraint.Field16,
                    Field17 = uniqueConstraint.Field17,
                    Field18 = uniqueConstraint.Field18,
                    Field19 = uniqueConstraint.Field19,
                    Field20 = uniqueConstraint.Field20,
                    Field21 = uniqueConstraint.Field21,
                    Field22 = uniqueConstraint.Field22,
                    Field23 = uniqueConstraint.Field23,
                    Field24 = uniqueConstraint.Field24,
                    Field25 = uniqueConstraint.Field25,
                    Field26 = uniqueConstraint.Field26,
                    Field27 = uniqueConstraint.Field27,
                    Field28 = uniqueConstraint.Field28,
                    Field29 = uniqueConstraint.Field29,
                    Field30 = uniqueConstraint.Field30,
                    Field31 = uniqueConstraint.Field31,
                    Field32 = uniqueConstraint.Field32,
                    Field33 = uniqueConstraint.Field33,
                    Field34 = uniqueConstraint.Field34,
                    Field35 = uniqueConstraint.Field35,
                    Field36 = uniqueConstraint.Field36,
                    Field37 = uniqueConstraint.Field37,
                    Field38 = uniqueConstraint.Field38,
                    Field39 = uniqueConstraint.Field39,
                    Field40 = uniqueConstraint.Field40,
                    Field41 = uniqueConstraint.Field41,
                    Field42 = uniqueConstraint.Field42,
                    Field43 = uniqueConstraint.Field43,
                    Field44 = uniqueConstraint.Field44,
                    Field45 = uniqueConstraint.Field45,
                    Field46 = uniqueConstraint.Field46,
                    Field47 = uniqueConstraint.Field47,
                    Field48 = uniqueConstraint.Field48,
                    Field49 = uniqueConstraint.Field49,
                    Field50 = uniqueConstraint.Field50,
                    Field51 = uniqueConstraint.Field51,
                    Field52 = uniqueConstraint.Field52,
                    Field53 = uniqueConstraint.Field53,
                    Field54 = uniqueConstraint.Field54,
                    Field55 = uniqueConstraint.Field55,
                    Field56 = uniqueConstraint.Field56,
                    Field57 = uniqueConstraint.Field57,
                    Field58 = uniqueConstraint.Field58,
                    Field59 = uniqueConstraint.Field59,
                    Field60 = uniqueConstraint.Field60,
                    Field61 = uniqueConstraint.Field61,
                    Field62 = uniqueConstraint.Field62,
                    Field63 = uniqueConstraint.Field63,
                    Field64 = uniqueConstraint.Field64,
                    Field65 = uniqueConstraint.Field65,
                    Field66 = uniqueConstraint.Field66,
                    Field67 = uniqueConstraint.Field67,
                    Field68 = uniqueConstraint.Field68,
                    Field69 = uniqueConstraint.Field69,
                    Field70 = uniqueConstraint.Field70,
                    Field71 = uniqueConstraint.Field71,
                    Field72 = uniqueConstraint.Field72,
                    Field73 = uniqueConstraint.Field73,
                    Field74 = uniqueConstraint.Field74,
                    Field75 = uniqueConstraint.Field75,
                    Field76 = uniqueConstraint.Field76,
                    Field77 = uniqueConstraint.Field77,
                    Field78 = uniqueConstraint.Field78,
                    Field79 = uniqueConstraint.Field79,
                    Field80 = uniqueConstraint.Field80,
                    Field81 = uniqueConstraint.Field81,
                    Field82 = uniqueConstraint.Field82,
                    Field83 = uniqueConstraint.Field83,
                    Field84 = uniqueConstraint.Field84,
                    Field85 = uniqueConstraint.Field85,
                    Field86 = uniqueConstraint.Field86,
                    Field87 = uniqueConstraint.Field87,
                    Field88 = uniqueConstraint.Field88,
                    Field89 = uniqueConstraint.Field89,
                    Field90 = uniqueConstraint.Field90,
                    Field91 = uniqueConstraint.Field91,
                    Field92 = uniqueConstraint.Field92,
                    Field93 = uniqueConstraint.Field93,
                    Field94 = uniqueConstraint.Field94,
                    Field95 = uniqueConstraint.Field95,
                    Field96 = uniqueConstraint.Field96,
                    Field97 = uniqueConstraint.Field97,
                    Field98 = uniqueConstraint.Field98,
                    Field99 = uniqueConstraint.Field99,
                    Field100 = uniqueConstraint.Field100,
                    Table = new Tables
                    {
                        ObjectType = uniqueConstraint.Table.ObjectType,
                        Subtype = uniqueConstraint.Table.Subtype,
                        TableId = uniqueConstraint.Table.TableId,
                    },
                    UniqueConstraintsColumns = uniqueConstraint.UniqueConstraintsColumns.Select(y => new UniqueConstraintsColumns()
                    {
                        UniqueConstraintColumnId = y.UniqueConstraintColumnId,
                        UniqueConstraintId = y.UniqueConstraintId,
                        ColumnId = y.ColumnId,
                        OrdinalPosition = y.OrdinalPosition,
                        Status = y.Status,
                        Column = new Columns()
                        {
                            ColumnId = y.Column.ColumnId,
                            Title = y.Column.Title,
                            Name = y.Column.Name,
                            ItemType = y.Column.ItemType,
                            Source = y.Column.Source,
                            Path = y.Column.Path,
                            Table = new Tables()
                            {
                                Database = new Databases()
                                {
                                    Class = y.Column.Table.Database.Class
                                }
                            }
                        },
                    }).ToList()
                };
            }
        }
        /// <summary>
        /// Overview shape. It drops the creator, modifier and date fields and the column Path, but
        /// adds the column Status and TableId. The custom fields are kept, so overview screens can
        /// still show them.
        /// </summary>
        public static Expression<System.Func<UniqueConstraints, UniqueConstraints>> KeyOverview
        {
            // Compared with KeyProjection, this shape leaves CreatedBy, CreationDate,
            // LastModificationDate and ModifiedBy at their defaults, and it does not copy
            // Column.Path. It does copy Column.Status and Column.TableId. Column.Table is still
            // built with only Database.Class, so Column.Table.TableId stays at its default while
            // Column.TableId holds the stored value. Code moving from KeyProjection to this shape
            // must read the column's table id from Column.TableId, and must not depend on Path or
            // the audit fields.
            get
            {
                // This shape also returns UniqueConstraintsColumns, and changing the nested column
                // members changes what every caller of KeyOverview receives.
                return uniqueConstraint => new UniqueConstraints
                {
                    UniqueConstraintId = uniqueConstraint.UniqueConstraintId,
                    TableId = uniqueConstraint.TableId,
                    Source = uniqueConstraint.Source,
                    Name = uniqueConstraint.Name,
                    Description = uniqueConstraint.Description,
                    PrimaryKey = uniqueConstraint.PrimaryKey,
                    Status = uniqueConstraint.Status,
                    Disabled = uniqueConstraint.Disabled,
                    Field1 = uniqueConstraint.Field1,
                    Field2 = uniqueConstraint.Field2,
                    Field3 = uniqueConstraint.Field3,
                    Field4 = uniqueConstraint.Field4,
                    Field5 = uniqueConstraint.Field5,
                    Field6 = uniqueConstraint.Field6,
                    Field7 = uniqueConstraint.Field7,
                    Field8 = uniqueConstraint.Field8,
                    Field9 = uniqueConstraint.Field9,
                    Field10 = uniqueConstraint.Field10,
                    Field11 = uniqueConstraint.Field11,
                    Field12 = uniqueConstraint.Field12,
                    Field13 = uniqueConstraint.Field13,
                    Field14 = uniqueConstraint.Field14,
                    Field15 = uniqueConstraint.Field15,
                    Field16 = uniqueConstraint.Field16,
                    Field17 = uniqueConstraint.Field17,
                    Field18 = uniqueConstraint.Field18,
                    Field19 = uniqueConstraint.Field19,
                    Field20 = uniqueConstraint.Field20,
                    Field21 = uniqueConstraint.Field21,
                    Field22 = uniqueConstraint.Field22,
                    Field23 = uniqueConstraint.Field23,
                    Field24 = uniqueConstraint.Field24,
                    Field25 = uniqueConstraint.Field25,
                    Field26 = uniqueConstraint.Field26,
                    Field27 = uniqueConstraint.Field27,
                    Field28 = uniqueConstraint.Field28,
                    Field29 = uniqueConstraint.Field29,
                    Field30 = uniqueConstraint.Field30,
                    Field31 = uniqueConstraint.Field31,
                    Field32 = uniqueConstraint.Field32,
                    Field33 = uniqueConstraint.Field33,
                    Field34 = uniqueConstraint.Field34,
                    Field35 = uniqueConstraint.Field35,
                    Field36 = uniqueConstraint.Field36,
                    Field37 = uniqueConstraint.Field37,
                    Field38 = uniqueConstraint.Field38,
                    Field39 = uniqueConstraint.Field39,
                    Field40 = uniqueConstraint.Field40,
                    Field41 = uniqueConstraint.Field41,
                    Field42 = uniqueConstraint.Field42,
                    Field43 = uniqueConstraint.Field43,
                    Field44 = uniqueConstraint.Field44,
                    Field45 = uniqueConstraint.Field45,
                    Field46 = uniqueConstraint.Field46,
                    Field47 = uniqueConstraint.Field47,
                    Field48 = uniqueConstraint.Field48,
                    Field49 = uniqueConstraint.Field49,
                    Field50 = uniqueConstraint.Field50,
                    Field51 = uniqueConstraint.Field51,
                    Field52 = uniqueConstraint.Field52,
                    Field53 = uniqueConstraint.Field53,
                    Field54 = uniqueConstraint.Field54,
                    Field55 = uniqueConstraint.Field55,
                    Field56 = uniqueConstraint.Field56,
                    Field57 = uniqueConstraint.Field57,
                    Field58 = uniqueConstraint.Field58,
                    Field59 = uniqueConstraint.Field59,
                    Field60 = uniqueConstraint.Field60,
                    Field61 = uniqueConstraint.Field61,
                    Field62 = uniqueConstraint.Field62,
                    Field63 = uniqueConstraint.Field63,
                    Field64 = uniqueConstraint.Field64,
                    Field65 = uniqueConstraint.Field65,
                    Field66 = uniqueConstraint.Field66,
                    Field67 = uniqueConstraint.Field67,
                    Field68 = uniqueConstraint.Field68,
                    Field69 = uniqueConstraint.Field69,
                    Field70 = uniqueConstraint.Field70,
                    Field71 = uniqueConstraint.Field71,
                    Field72 = uniqueConstraint.Field72,
                    Field73 = uniqueConstraint.Field73,
                    Field74 = uniqueConstraint.Field74,
                    Field75 = uniqueConstraint.Field75,
                    Field76 = uniqueConstraint.Field76,
                    Field77 = uniqueConstraint.Field77,
                    Field78 = uniqueConstraint.Field78,
                    Field79 = uniqueConstraint.Field79,
                    Field80 = uniqueConstraint.Field80,
                    Field81 = uniqueConstraint.Field81,
                    Field82 = uniqueConstraint.Field82,
                    Field83 = uniqueConstraint.Field83,
                    Field84 = uniqueConstraint.Field84,
                    Field85 = uniqueConstraint.Field85,
                    Field86 = uniqueConstraint.Field86,
                    Field87 = uniqueConstraint.Field87,
                    Field88 = uniqueConstraint.Field88,
                    Field89 = uniqueConstraint.Field89,
                    Field90 = uniqueConstraint.Field90,
                    Field91 = uniqueConstraint.Field91,
                    Field92 = uniqueConstraint.Field92,
                    Field93 = uniqueConstraint.Field93,
                    Field94 = uniqueConstraint.Field94,
                    Field95 = uniqueConstraint.Field95,
                    Field96 = uniqueConstraint.Field96,
                    Field97 = uniqueConstraint.Field97,
                    Field98 = uniqueConstraint.Field98,
                    Field99 = uniqueConstraint.Field99,
                    Field100 = uniqueConstraint.Field100,
                    Table = new Tables
                    {
                        ObjectType = uniqueConstraint.Table.ObjectType,
                        Subtype = uniqueConstraint.Table.Subtype,
                        TableId = uniqueConstraint.Table.TableId,
                    },
                    UniqueConstraintsColumns = uniqueConstraint.UniqueConstraintsColumns.Select(z => new UniqueConstraintsColumns()
                    {
                        UniqueConstraintColumnId = z.UniqueConstraintColumnId,
                        UniqueConstraintId = z.UniqueConstraintId,
                        ColumnId = z.ColumnId,
                        OrdinalPosition = z.OrdinalPosition,
                        Status = z.Status,
                        Column = new Columns()
                        {
                            ColumnId = z.Column.ColumnId,
                            Title = z.Column.Title,
                            Name = z.Column.Name,
                            Source = z.Column.Source,
                            Status = z.Column.Status,
                            ItemType = z.Column.ItemType,
                            TableId = z.Column.TableId,
                            Table = new Tables()
                            {
                                Database = new Databases()
                                {
                                    Class = z.Column.Table.Database.Class
                                }
                            }
                        },
                    }).ToList()
                };
            }
        }

        /// <summary>
        /// The lightest shape. It has no audit or custom fields and no database class, because the
        /// nested Columns object has no Table set. Code reading Column.Table on a page result gets
        /// null.
        /// </summary>
        public static Expression<System.Func<UniqueConstraints, UniqueConstraints>> KeyPage
        {
            // The constraint-level Table stub and the key column list are built the same way as in
            // the other two shapes. The nested Columns object keeps six members, and TableId is
            // one of them, so a page result can still link each column to its table without the
            // nested Table object. Column.Status and Column.Path are not copied. For a page of
            // keys that each have three columns, every key carries three Columns objects holding
            // only those six values.
            get
            {
                // Field1 to Field100 are left unset, so custom field values read from a page
                // result are always null, whatever is stored.
                return uniqueConstraint => new UniqueConstraints
                {
                    UniqueConstraintId = uniqueConstraint.UniqueConstraintId,
                    TableId = uniqueConstraint.TableId,
                    Source = uniqueConstraint.Source,
                    Name = uniqueConstraint.Name,
                    Description = uniqueConstraint.Description,
                    PrimaryKey = uniqueConstraint.PrimaryKey,
                    Status = uniqueConstraint.Status,
                    Disabled = uniqueConstraint.Disabled,
                    Table = new Tables
                    {
                        ObjectType = uniqueConstraint.Table.ObjectType,
                        Subtype = uniqueConstraint.Table.Subtype,
                        TableId = uniqueConstraint.Table.TableId,
                    },
                    UniqueConstraintsColumns = uniqueConstraint.UniqueConstraintsColumns.Select(z => new UniqueConstraintsColumns()
                    {
                        UniqueConstraintColumnId = z.UniqueConstraintColumnId,
                        UniqueConstraintId = z.UniqueConstraintId,
                        ColumnId = z.ColumnId,
                        OrdinalPosition = z.OrdinalPosition,
                        Status = z.Status,
                        Column = new Columns()
                        {
                            ColumnId = z.Column.ColumnId,
                            Title = z.Column.Title,
                            Name = z.Column.Name,
                            Source = z.Column.Source,
                            ItemType = z.Column.ItemType,
                            TableId = z.Column.TableId
                        },
                    }).ToList()
                };
            }
        }
    }
}
