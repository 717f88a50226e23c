using System.Linq.Expressions;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;
using Brivitro.Repository.Services.Tools;
using Brivitro.Shared.Enums;
using EfModels = Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.LinkedAssets;

/// <summary>
/// Select shapes that turn assets (tables, procedures, reports, triggers, data sources, glossaries,
/// entries, lookups) and their elements (columns, parameters) into BaseAssetQueryModel rows, and
/// domain and area links into AreaLinksQueryModel rows. The object shapes assign the same members
/// in the same order, so their queries can be joined with Concat and still run as one SQL
/// statement; members an asset kind lacks get typed nulls.
/// </summary>
public static class LinkedAssetsProjections
{
    private static readonly string databaseType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database);
    private static readonly string reportingClass = SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Reporting);
    private static readonly string triggerType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Trigger);
    private static readonly string lookupType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Lookup);
    private static readonly string termType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term);
    private static readonly string columnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column);
    private static readonly string parameterType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Parameter);

    /// <summary>
    /// Tables and views with the data source that holds them as container. The options only
    /// decide which rows the caller queries, not the shape.
    /// </summary>
    public static Expression<Func<EfModels.Tables, BaseAssetQueryModel>> GetLinkedTablesProjection(GetObjectOptions options) =>
        x => new BaseAssetQueryModel
        {
            ObjectId = x.TableId,
            ObjectType = x.ObjectType,
            ObjectSubtype = x.Subtype,
            Name = x.Name,
            Title = x.Title,
            Schema = x.Schema,
            Description = x.DescriptionPlain,
            IsReporting = false,
            Source = x.Source,
            Status = x.Status,
            IconId = (int?)null,
            ListName = Convert.ToString((string?)null),
            Sort = 0,
            ContainerId = x.DatabaseId,
            Container = new BaseAssetContainerQueryModel
            {
                ObjectId = x.Database.DatabaseId,
                ContainerId = x.Database.DatabaseId,
                ObjectType = x.Database.Class,
                ObjectSubtype = x.Database.Type,
                Name = x.Database.Title ?? x.Database.Name,
                Title = x.Database.Title,
                ShowSchema = x.Database.ShowSchema,
                ShowSchemaOverride = x.Database.ShowSchemaOverride
            }
        };

    /// <summary>
    /// Procedures and functions with their data source as container.
    /// </summary>
    public static Expression<Func<EfModels.Procedures, BaseAssetQueryModel>> GetLinkedProceduresProjection(GetObjectOptions options) =>
        x => new BaseAssetQueryModel
        {
            ObjectId = x.ProcedureId,
            ObjectType = x.ObjectType,
            ObjectSubtype = x.Subtype,
            Name = x.Name,
            Title = x.Title,
            Schema = x.Schema,
            Description = x.DescriptionPlain,
            IsReporting = false,
            Source = x.Source,
            Status = x.Status,
            IconId = (int?)null,
            ListName = Convert.ToString((string?)null),
            Sort = 0,
            ContainerId = x.DatabaseId,
            Container = new BaseAssetContainerQueryModel
            {
                ObjectId = x.Database.DatabaseId,
                ContainerId = x.Database.DatabaseId,
                ObjectType = x.Database.Class,
                ObjectSubtype = x.Database.Type,
                Name = x.Database.Title ?? x.Database.Name,
                Title = x.Database.Title,
                ShowSchema = x.Database.ShowSchema,
                ShowSchemaOverride = x.Database.ShowSchemaOverride
            }
        };

    /// <summary>
    /// Reports, dashboards and other reporting objects with their reporting source as container.
    /// </summary>
    public static Expression<Func<EfModels.Reports, BaseAssetQueryModel>> GetLinkedReportsProjection(GetObjectOptions options) =>
        x => new BaseAssetQueryModel
        {
            ObjectId = x.ReportId,
            ObjectType = x.ObjectType,
            ObjectSubtype = x.Subtype,
            Name = x.Name,
            Title = x.Title,
            Schema = x.Schema,
            Description = x.DescriptionPlain,
            IsReporting = false,
            Source = x.Source,
            Status = x.Status,
            IconId = (int?)null,
            ListName = Convert.ToString((string?)null),
            Sort = 0,
            ContainerId = x.DatabaseId,
            Container = new BaseAssetContainerQueryModel
            {
                ObjectId = x.Database.DatabaseId,
                ContainerId = x.Database.DatabaseId,
                ObjectType = x.Database.Class,
                ObjectSubtype = x.Database.Type,
                Name = x.Database.Title ?? x.Database.Name,
                Title = x.Database.Title,
                ShowSchema = x.Database.ShowSchema,
                ShowSchemaOverride = x.Database.ShowSchemaOverride
            }
        };

    /// <summary>
    /// Triggers; their container is the data source of the table they belong to.
    /// </summary>
    public static Expression<Func<EfModels.Triggers, BaseAssetQueryModel>> GetLinkedTriggersProjection =>
        x => new BaseAssetQueryModel
        {
            ObjectId = x.TriggerId,
            ObjectType = triggerType,
            ObjectSubtype = x.Subtype,
            Name = x.Name,
            Title = x.Name,
            Schema = x.Table.Schema,
            Description = x.Description,
            IsReporting = false,
            Source = x.Source,
            Status = x.Status,
            IconId = (int?)null,
            ListName = Convert.ToString((string?)null),
            Sort = 0,
            ContainerId = x.Table.DatabaseId,
            Container = new BaseAssetContainerQueryModel
            {
                ObjectId = x.Table.Database.DatabaseId,
                ContainerId = x.Table.Database.DatabaseId,
                ObjectType = x.Table.Database.Class,
                ObjectSubtype = x.Table.Database.Type,
                Name = x.Table.Database.Title ?? x.Table.Database.Name,
                Title = x.Table.Database.Title,
                ShowSchema = x.Table.Database.ShowSchema,
                ShowSchemaOverride = x.Table.Database.ShowSchemaOverride
            }
        };

    /// <summary>
    /// Data sources and glossaries (rows of Databases). A data source is linked as type DATABASE
    /// whatever its class, and one of the reporting class is flagged IsReporting; a glossary keeps
    /// its class as type. The container is the row itself.
    /// </summary>
    public static Expression<Func<EfModels.Databases, BaseAssetQueryModel>> GetLinkedDatabasesProjection =>
        x => new BaseAssetQueryModel
        {
            ObjectId = x.DatabaseId,
            ObjectType = x.Class == reportingClass ? databaseType : x.Class,
            ObjectSubtype = x.Type,
            Name = x.Name,
            Title = x.Title,
            Schema = Convert.ToString((string?)null),
            Description = x.DescriptionPlain,
            IsReporting = x.Class == reportingClass,
            Source = Convert.ToString((string?)null),
            Status = Convert.ToString((string?)null),
            IconId = (int?)null,
            ListName = Convert.ToString((string?)null),
            Sort = 0,
            ContainerId = x.DatabaseId,
            Container = new BaseAssetContainerQueryModel
            {
                ObjectId = x.DatabaseId,
                ContainerId = x.DatabaseId,
                ObjectType = x.Class,
                ObjectSubtype = x.Type,
                Name = x.Title ?? x.Name,
                Title = x.Title,
                ShowSchema = x.ShowSchema,
                ShowSchemaOverride = x.ShowSchemaOverride
            }
        };

    /// <summary>
    /// Glossary entries; the entry type gives subtype (its code), icon, plural list name and sort
    /// order, and the glossary is the container.
    /// </summary>
    public static Expression<Func<EfModels.GlossaryTerms, BaseAssetQueryModel>> GetLinkedTermsProjection =>
        x => new BaseAssetQueryModel
        {
            ObjectId = x.TermId,
            ObjectType = termType,
            ObjectSubtype = x.Type.Code,
            Name = x.Title,
            Title = x.Title,
            Schema = Convert.ToString((string?)null),
            Description = x.DescriptionPlain,
            IsReporting = false,
            Source = x.Source,
            Status = Convert.ToString((string?)null),
            IconId = x.Type.IconId,
            ListName = x.Type.ListName,
            Sort = x.Type.Sort,
            ContainerId = x.DatabaseId,
            Container = new BaseAssetContainerQueryModel
            {
                ObjectId = x.Database.DatabaseId,
                ContainerId = x.Database.DatabaseId,
                ObjectType = x.Database.Class,
                ObjectSubtype = x.Database.Type,
                Name = x.Database.Title ?? x.Database.Name,
                Title = x.Database.Title,
                ShowSchema = x.Database.ShowSchema,
                ShowSchemaOverride = x.Database.ShowSchemaOverride
            }
        };

    /// <summary>
    /// Lookups with the data source that holds them as container.
    /// </summary>
    public static Expression<Func<EfModels.Lookups, BaseAssetQueryModel>> GetLinkedLookupsProjection =>
        x => new BaseAssetQueryModel
        {
            ObjectId = x.LookupId,
            ObjectType = lookupType,
            ObjectSubtype = Convert.ToString((string?)null),
            Name = x.Name,
            Title = x.Title,
            Schema = Convert.ToString((string?)null),
            Description = x.DescriptionPlain,
            IsReporting = false,
            Source = Convert.ToString((string?)null),
            Status = Convert.ToString((string?)null),
            IconId = (int?)null,
            ListName = Convert.ToString((string?)null),
            Sort = 0,
            ContainerId = x.DatabaseId,
            Container = new BaseAssetContainerQueryModel
            {
                ObjectId = x.Database.DatabaseId,
                ContainerId = x.Database.DatabaseId,
                ObjectType = x.Database.Class,
                ObjectSubtype = x.Database.Type,
                Name = x.Database.Title ?? x.Database.Name,
                Title = x.Database.Title,
                ShowSchema = x.Database.ShowSchema,
                ShowSchemaOverride = x.Database.ShowSchemaOverride
            }
        };

    /// <summary>
    /// Columns of tables and reports. ParentObjectId is the parent column (nested columns), Parent
    /// the owning table or report (only when getParent is set) and Container its data source (only
    /// when getContainer is given). Columns and parameters asked for with the same options get the
    /// same shape, so they can be joined with Concat.
    /// </summary>
    public static Expression<Func<EfModels.Columns, BaseAssetQueryModel>> GetLinkedColumnsProjection(bool getParent, string getContainer)
    {
        Expression<Func<EfModels.Columns, BaseAssetQueryModel>> element = x => new BaseAssetQueryModel
        {
            ObjectId = x.ColumnId,
            ObjectType = columnType,
            ObjectSubtype = x.ItemType,
            Name = x.Name,
            Title = x.Title,
            Schema = Convert.ToString((string?)null),
            Description = x.Description,
            IsReporting = false,
            Source = x.Source,
            Status = x.Status,
            IconId = (int?)null,
            ListName = Convert.ToString((string?)null),
            Sort = x.Sort,
            OrdinalPosition = x.OrdinalPosition,
            ParentObjectId = x.ParentId,
            ContainerId = x.TableId != null ? x.Table.DatabaseId : x.Report.DatabaseId
        };
        Expression<Func<EfModels.Columns, BaseAssetQueryModel>> parent = x => new BaseAssetQueryModel
        {
            ObjectId = x.TableId != null ? x.Table.TableId : x.Report.ReportId,
            ObjectType = x.TableId != null ? x.Table.ObjectType : x.Report.ObjectType,
            ObjectSubtype = x.TableId != null ? x.Table.Subtype : x.Report.Subtype,
            Name = x.TableId != null ? x.Table.Name : x.Report.Name,
            Title = x.TableId != null ? x.Table.Title : x.Report.Title,
            Schema = x.TableId != null ? x.Table.Schema : x.Report.Schema,
            ContainerId = x.TableId != null ? x.Table.DatabaseId : x.Report.DatabaseId
        };
        Expression<Func<EfModels.Columns, BaseAssetContainerQueryModel>> container = x => new BaseAssetContainerQueryModel
        {
            ObjectId = x.TableId != null ? x.Table.Database.DatabaseId : x.Report.Database.DatabaseId,
            ContainerId = x.TableId != null ? x.Table.Database.DatabaseId : x.Report.Database.DatabaseId,
            ObjectType = x.TableId != null ? x.Table.Database.Class : x.Report.Database.Class,
            ObjectSubtype = x.TableId != null ? x.Table.Database.Type : x.Report.Database.Type,
            Name = x.TableId != null ? x.Table.Database.Title ?? x.Table.Database.Name : x.Report.Database.Title ?? x.Report.Database.Name,
            Title = x.TableId != null ? x.Table.Database.Title : x.Report.Database.Title,
            ShowSchema = x.TableId != null ? x.Table.Database.ShowSchema : x.Report.Database.ShowSchema,
            ShowSchemaOverride = x.TableId != null ? x.Table.Database.ShowSchemaOverride : x.Report.Database.ShowSchemaOverride
        };
        return Compose(element, getParent ? parent : null, string.IsNullOrEmpty(getContainer) ? null : container);
    }

    /// <summary>
    /// Parameters of procedures and reports, shaped as GetLinkedColumnsProjection shapes columns.
    /// </summary>
    public static Expression<Func<EfModels.Parameters, BaseAssetQueryModel>> GetLinkedParametersProjection(bool getParent, string getContainer)
    {
        Expression<Func<EfModels.Parameters, BaseAssetQueryModel>> element = x => new BaseAssetQueryModel
        {
            ObjectId = x.ParameterId,
            ObjectType = parameterType,
            ObjectSubtype = x.ParameterMode,
            Name = x.Name,
            Title = x.Name,
            Schema = Convert.ToString((string?)null),
            Description = x.Description,
            IsReporting = false,
            Source = x.Source,
            Status = x.Status,
            IconId = (int?)null,
            ListName = Convert.ToString((string?)null),
            Sort = 0,
            OrdinalPosition = (int?)x.OrdinalPosition,
            ParentObjectId = (int?)null,
            ContainerId = x.ProcedureId != null ? x.Procedure.DatabaseId : x.Report.DatabaseId
        };
        Expression<Func<EfModels.Parameters, BaseAssetQueryModel>> parent = x => new BaseAssetQueryModel
        {
            ObjectId = x.ProcedureId != null ? x.Procedure.ProcedureId : x.Report.ReportId,
            ObjectType = x.ProcedureId != null ? x.Procedure.ObjectType : x.Report.ObjectType,
            ObjectSubtype = x.ProcedureId != null ? x.Procedure.Subtype : x.Report.Subtype,
            Name = x.ProcedureId != null ? x.Procedure.Name : x.Report.Name,
            Title = x.ProcedureId != null ? x.Procedure.Title : x.Report.Title,
            Schema = x.ProcedureId != null ? x.Procedure.Schema : x.Report.Schema,
            ContainerId = x.ProcedureId != null ? x.Procedure.DatabaseId : x.Report.DatabaseId
        };
        Expression<Func<EfModels.Parameters, BaseAssetContainerQueryModel>> container = x => new BaseAssetContainerQueryModel
        {
            ObjectId = x.ProcedureId != null ? x.Procedure.Database.DatabaseId : x.Report.Database.DatabaseId,
            ContainerId = x.ProcedureId != null ? x.Procedure.Database.DatabaseId : x.Report.Database.DatabaseId,
            ObjectType = x.ProcedureId != null ? x.Procedure.Database.Class : x.Report.Database.Class,
            ObjectSubtype = x.ProcedureId != null ? x.Procedure.Database.Type : x.Report.Database.Type,
            Name = x.ProcedureId != null ? x.Procedure.Database.Title ?? x.Procedure.Database.Name : x.Report.Database.Title ?? x.Report.Database.Name,
            Title = x.ProcedureId != null ? x.Procedure.Database.Title : x.Report.Database.Title,
            ShowSchema = x.ProcedureId != null ? x.Procedure.Database.ShowSchema : x.Report.Database.ShowSchema,
            ShowSchemaOverride = x.ProcedureId != null ? x.Procedure.Database.ShowSchemaOverride : x.Report.Database.ShowSchemaOverride
        };
        return Compose(element, getParent ? parent : null, string.IsNullOrEmpty(getContainer) ? null : container);
    }

    /// <summary>
    /// Direct links of assets to the domain being viewed: they belong to it, so they are editable
    /// there, and they name no area.
    /// </summary>
    public static Expression<Func<EfModels.DomainLinks, AreaLinksQueryModel>> GetContextDomainProjection =>
        x => new AreaLinksQueryModel
        {
            ObjectId = x.ObjectId,
            ObjectType = x.ObjectType,
            IsContextContainer = true,
            IsImportant = x.IsImportant,
            IsChildImportant = false,
            AreaId = (int?)null,
            Title = Convert.ToString((string?)null),
            Type = Convert.ToString((string?)null)
        };

    /// <summary>
    /// Links of assets to the area being viewed: editable there, and naming no other area.
    /// </summary>
    public static Expression<Func<EfModels.AreaLinks, AreaLinksQueryModel>> GetContextAreaProjection =>
        x => new AreaLinksQueryModel
        {
            ObjectId = x.ObjectId,
            ObjectType = x.ObjectType,
            IsContextContainer = true,
            IsImportant = x.IsImportant,
            IsChildImportant = false,
            AreaId = (int?)null,
            Title = Convert.ToString((string?)null),
            Type = Convert.ToString((string?)null)
        };

    /// <summary>
    /// Links held by areas nested in the viewed domain or area: not editable from the context, an
    /// important flag there marks the asset as important in a child, and the area is named.
    /// </summary>
    public static Expression<Func<EfModels.AreaLinks, AreaLinksQueryModel>> GetNestedAreaProjection =>
        x => new AreaLinksQueryModel
        {
            ObjectId = x.ObjectId,
            ObjectType = x.ObjectType,
            IsContextContainer = false,
            IsImportant = false,
            IsChildImportant = x.IsImportant,
            AreaId = (int?)x.AreaId,
            Title = x.Area.Title,
            Type = x.Area.Domain.Type
        };

    /// <summary>
    /// Adds the Parent and Container bindings to the element's member initialisation when asked
    /// for, rebinding their lambdas to the element's parameter.
    /// </summary>
    private static Expression<Func<T, BaseAssetQueryModel>> Compose<T>(Expression<Func<T, BaseAssetQueryModel>> element,
        Expression<Func<T, BaseAssetQueryModel>> parent, Expression<Func<T, BaseAssetContainerQueryModel>> container)
    {
        var row = element.Parameters[0];
        var init = (MemberInitExpression)element.Body;
        var bindings = init.Bindings.ToList();
        if (parent != null)
        {
            bindings.Add(Expression.Bind(typeof(BaseAssetQueryModel).GetProperty(nameof(BaseAssetQueryModel.Parent))!,
                new ReplaceVisitor(parent.Parameters[0], row).Visit(parent.Body)));
        }
        if (container != null)
        {
            bindings.Add(Expression.Bind(typeof(BaseAssetQueryModel).GetProperty(nameof(BaseAssetQueryModel.Container))!,
                new ReplaceVisitor(container.Parameters[0], row).Visit(container.Body)));
        }
        return Expression.Lambda<Func<T, BaseAssetQueryModel>>(Expression.MemberInit(init.NewExpression, bindings), row);
    }
}
