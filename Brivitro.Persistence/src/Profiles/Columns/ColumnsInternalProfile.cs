/*
 * Defines the AutoMapper maps that turn a column entity into the flat asset, element, parent-aware
 * and data-source models the persistence features use. Most maps find the column's parent by
 * testing TableId: a non-null TableId selects the owning Table, otherwise the Report is used, and
 * the parent's database supplies the data source id, type and schema settings. Derived maps use
 * IncludeBase to reuse the base member rules and add only their own members. The expressions are
 * built once in the constructor. The active status code they capture is read from a field that is
 * set before that constructor body runs.
 */
using AutoMapper;
using Brivitro.Persistence.Features.Columns.Models;
using Brivitro.Persistence.Profiles.Helpers;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using Brivitro.Shared.Enums;
using Sieve.Models;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Profiles.Columns
{
    public class ColumnsInternalProfile : Profile
    {
        /// <summary>
        /// Status code that a unique-constraint entry must carry to count as active when
        /// ColumnIsPrimaryKey is derived. It is computed once per profile instance, and the map
        /// expression captures it as a value, so it is not looked up again per mapping.
        /// </summary>
        readonly string activeStatusCode = ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual);

        public ColumnsInternalProfile()
        {
            // Base asset view of a column. Type is always the Column object type string, and
            // ShowSchema is always false. Schema, SubTypeName and IconId are filled with null
            // constants rather than taken from the entity. ParentId, ParentType and DataSourceId
            // come from Table when TableId is set and from Report otherwise, so a column with
            // TableId 5 and ReportId 9 reports its table.
            CreateMap<Repository.EntityFrameworkModel.Models.Columns, BaseAssetModel>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ColumnId))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => Convert.ToString(src.Name)))
                .ForMember(dest => dest.Title, opt => opt.MapFrom(src => Convert.ToString(src.Title)))
                .ForMember(dest => dest.ShowSchema, opt => opt.MapFrom(src => false))
                .ForMember(dest => dest.Schema, opt => opt.MapFrom(src => Convert.ToString(null)))
                .ForMember(dest => dest.Type, opt => opt.MapFrom(src => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column)))
                .ForMember(dest => dest.SubType, opt => opt.MapFrom(src => Convert.ToString(src.ItemType)))
                .ForMember(dest => dest.SubTypeName, opt => opt.MapFrom(src => Convert.ToString(null)))
                .ForMember(dest => dest.ParentId, opt => opt.MapFrom(src => src.TableId != null ? src.Table.TableId : src.Report.ReportId))
                .ForMember(dest => dest.ParentType, opt => opt.MapFrom(src => Convert.ToString(src.TableId != null ? src.Table.ObjectType : src.Report.ObjectType)))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => Convert.ToString(src.Status)))
                .ForMember(dest => dest.Source, opt => opt.MapFrom(src => Convert.ToString(src.Source)))
                .ForMember(dest => dest.IconId, opt => opt.MapFrom(src => (object)null as int?))
                .ForMember(dest => dest.DataSourceId, opt => opt.MapFrom(src => src.TableId != null ? src.Table.DatabaseId : src.Report.DatabaseId))
                .ForMember(dest => dest.DisplayNameFilter, opt => opt.MapDisplayNameFromColumn());

            // Flattens a column and its table-or-report parent into one row. ColumnIsPrimaryKey is
            // true only if some linked unique-constraint entry for this column has the active
            // status and belongs to a primary-key constraint. In ShowSchema, the ?? binds looser
            // than ==, so a non-null override wins; otherwise the database's ShowSchema must be
            // true, and the schema must be non-empty. Example: override null, ShowSchema true,
            // schema "sales" gives true; override false gives false. With the schema shown,
            // ParentDisplayNameFilter reads "sales.Orders(Order list)"; without it, it reads
            // "Orders(Order list)".
            CreateMap<Repository.EntityFrameworkModel.Models.Columns, ColumnWithParentRaw>()
                .ForMember(dest => dest.ColumnId, opt => opt.MapFrom(src => src.ColumnId))
                .ForMember(dest => dest.ColumnName, opt => opt.MapFrom(src => Convert.ToString(src.Name)))
                .ForMember(dest => dest.ColumnTitle, opt => opt.MapFrom(src => Convert.ToString(src.Title)))
                .ForMember(dest => dest.ColumnType, opt => opt.MapFrom(src => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column)))
                .ForMember(dest => dest.ColumnSubType, opt => opt.MapFrom(src => Convert.ToString(src.ItemType)))
                .ForMember(dest => dest.ColumnStatus, opt => opt.MapFrom(src => Convert.ToString(src.Status)))
                .ForMember(dest => dest.ColumnSource, opt => opt.MapFrom(src => Convert.ToString(src.Source)))
                .ForMember(dest => dest.ColumnIsPrimaryKey, opt => opt.MapFrom(src => src.UniqueConstraintsColumns.Any(column => column.ColumnId == src.ColumnId && column.Status == activeStatusCode && column.UniqueConstraint.PrimaryKey)))
                .ForMember(dest => dest.DataSourceId, opt => opt.MapFrom(src => src.TableId != null ? src.Table.DatabaseId : src.Report.DatabaseId))
                .ForMember(dest => dest.ColumnDataType, opt => opt.MapFrom(src => src.Datatype))
                .ForMember(dest => dest.ColumnDisplayNameFilter, opt => opt.MapDisplayNameFromColumn())
                .ForMember(dest => dest.ParentId, opt => opt.MapFrom(src => src.TableId != null ? src.Table.TableId : src.Report.ReportId))
                .ForMember(dest => dest.ParentType, opt => opt.MapFrom(src => Convert.ToString(src.TableId != null ? src.Table.ObjectType : src.Report.ObjectType)))
                .ForMember(dest => dest.ParentSubType, opt => opt.MapFrom(src => Convert.ToString(src.TableId != null ? src.Table.Subtype : src.Report.Subtype)))
                .ForMember(dest => dest.ParentStatus, opt => opt.MapFrom(src => Convert.ToString(src.TableId != null ? src.Table.Status : src.Report.Status)))
                .ForMember(dest => dest.ParentSource, opt => opt.MapFrom(src => Convert.ToString(src.TableId != null ? src.Table.Source : src.Report.Source)))
                .ForMember(dest => dest.ParentName, opt => opt.MapFrom(src => src.TableId != null ? Convert.ToString(src.Table.Name) : Convert.ToString(src.Report.Name)))
                .ForMember(dest => dest.ParentTitle, opt => opt.MapFrom(src => src.TableId != null ? Convert.ToString(src.Table.Title) : Convert.ToString(src.Report.Title)))
                .ForMember(dest => dest.ShowSchemaOverride, opt => opt.MapFrom(src => src.TableId != null
                    ? src.Table.Database.ShowSchemaOverride
                    : src.Report.Database.ShowSchemaOverride))
                .ForMember(dest => dest.ShowSchema, opt => opt.MapFrom(src => src.TableId != null
                    ? (src.Table.Database.ShowSchemaOverride ?? src.Table.Database.ShowSchema == true) && !string.IsNullOrEmpty(src.Table.Schema)
                    : (src.Report.Database.ShowSchemaOverride ?? src.Report.Database.ShowSchema == true) && !string.IsNullOrEmpty(src.Report.Schema)))
                .ForMember(dest => dest.Schema, opt => opt.MapFrom(src => src.TableId != null ? Convert.ToString(src.Table.Schema) : Convert.ToString(src.Report.Schema)))
                .ForMember(dest => dest.ParentDisplayNameFilter, opt => opt.MapFrom(src => src.TableId != null
                    ? Convert.ToString((src.Table.Database.ShowSchemaOverride ?? src.Table.Database.ShowSchema == true)
                        ? src.Table.Schema + "." + src.Table.Name + "(" + src.Table.Title + ")"
                        : src.Table.Name + "(" + src.Table.Title + ")")
                    : Convert.ToString((src.Report.Database.ShowSchemaOverride ?? src.Report.Database.ShowSchema == true)
                        ? src.Report.Schema + "." + src.Report.Name + "(" + src.Report.Title + ")"
                        : src.Report.Name + "(" + src.Report.Title + ")")));

            // Adds a Definition member, always null for columns, on top of every BaseAssetModel
            // rule through IncludeBase. A change to the base map therefore reaches this map too.
            CreateMap<Repository.EntityFrameworkModel.Models.Columns, AssetWithDefinitionModel>()
                .IncludeBase<Repository.EntityFrameworkModel.Models.Columns, BaseAssetModel>()
                .ForMember(dest => dest.Definition, opt => opt.MapFrom(src => Convert.ToString(null)));

            // Same base rules as the asset map, plus the column's own Description converted to a
            // string.
            CreateMap<Repository.EntityFrameworkModel.Models.Columns, BaseAssetModelWithDescription>()
                .IncludeBase<Repository.EntityFrameworkModel.Models.Columns, BaseAssetModel>()
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => Convert.ToString(src.Description)));

            // Element-level view with no parent data. IsNullable is read from the entity's
            // Nullable property, and DataType is converted to a string here. The raw-row map above
            // keeps Datatype unconverted.
            CreateMap<Repository.EntityFrameworkModel.Models.Columns, BaseElementModel>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ColumnId))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => Convert.ToString(src.Name)))
                .ForMember(dest => dest.Title, opt => opt.MapFrom(src => Convert.ToString(src.Title)))
                .ForMember(dest => dest.DataType, opt => opt.MapFrom(src => Convert.ToString(src.Datatype)))
                .ForMember(dest => dest.SubType, opt => opt.MapFrom(src => Convert.ToString(src.ItemType)))
                .ForMember(dest => dest.Source, opt => opt.MapFrom(src => Convert.ToString(src.Source)))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => Convert.ToString(src.Status)))
                .ForMember(dest => dest.IsIdentity, opt => opt.MapFrom(src => src.IsIdentity))
                .ForMember(dest => dest.IsNullable, opt => opt.MapFrom(src => src.Nullable));

            // Extends the element map with path, description and display-name filter.
            // ComputedDefault is copied straight from DefaultValue without conversion.
            CreateMap<Repository.EntityFrameworkModel.Models.Columns, ExtendedBaseElementModel>()
                .IncludeBase<Repository.EntityFrameworkModel.Models.Columns, BaseElementModel>()
                .ForMember(dest => dest.Path, opt => opt.MapFrom(src => Convert.ToString(src.Path)))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => Convert.ToString(src.Description)))
                .ForMember(dest => dest.ComputedDefault, opt => opt.MapFrom(src => src.DefaultValue))
                .ForMember(dest => dest.DisplayNameFilter, opt => opt.MapDisplayNameFromColumn());

            // Wraps the column together with its parent object. Column maps the same entity again,
            // so it uses whichever Columns map matches the Column member's type. Only the parent
            // whose foreign key is set is mapped; the other member is skipped and keeps its
            // default.
            CreateMap<Repository.EntityFrameworkModel.Models.Columns, ColumnWithParentObjectModel>()
                .ForMember(dest => dest.Column, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.ParentReport, opt =>
                {
                    // The precondition is checked before the member is resolved, so Report is not
                    // read for columns that have no ReportId.
                    opt.PreCondition(src => src.ReportId != null);
                    opt.MapFrom(src => src.Report);
                })
                .ForMember(dest => dest.ParentTable, opt =>
                {
                    // Same guard for the table side. A column with both ids set would fill both
                    // ParentReport and ParentTable.
                    opt.PreCondition(src => src.TableId != null);
                    opt.MapFrom(src => src.Table);
                });

            // Resolves the column's database id and type through the same table-first,
            // report-otherwise choice as the asset maps. It reads the navigated Database itself
            // rather than the parent's DatabaseId field.
            CreateMap<Repository.EntityFrameworkModel.Models.Columns, DatabaseIdWithType>()
                .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src.TableId != null ? src.Table.Database.Type : src.Report.Database.Type))
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.TableId != null ? src.Table.Database.DatabaseId : src.Report.Database.DatabaseId));
        }
    }
}
