/*
 * Registers, for each object kind that has custom field columns, how to reach its rows in a
 * RepositoryDbContext and which object type string identifies it. Each nested static class pairs a
 * DB delegate with a Value string. The delegate is called with the caller's context, so no context
 * is stored here. Value is set once per nested class, when that class is first used, from
 * SharedObjectTypeEnum.TypeToString. Callers pick a kind by its class and use both members
 * together: the query for rows, the string for matching stored values.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Features.CustomFieldsValues.Models;

/// <summary>
/// The object kinds that carry custom field columns: for each, the set its rows come from (DB) and the object
/// type string stored with its custom field values (Value).
/// </summary>
public static class ObjectIdWithCustomFieldValues
{
    /// <summary>
    /// Used by every Value field below.
    /// </summary>
    private static string Type(SharedObjectTypeEnum.ObjectType objectType) => SharedObjectTypeEnum.TypeToString(objectType);

    /// <summary>
    /// The delegate returns the entity set typed as IQueryable&lt;CustomFieldsData&gt;. That
    /// assignment compiles because IQueryable is covariant and the entity type derives from
    /// CustomFieldsData, so callers can treat every kind alike.
    /// </summary>
    public static class Area { public static readonly Func<RepositoryDbContext, IQueryable<CustomFieldsData>> DB = context => context.Areas; public static readonly string Value = Type(SharedObjectTypeEnum.ObjectType.Area); }
    public static class Column { public static readonly Func<RepositoryDbContext, IQueryable<CustomFieldsData>> DB = context => context.Columns; public static readonly string Value = Type(SharedObjectTypeEnum.ObjectType.Column); }
    /// <summary>
    /// The class name and the enum member differ here: DataColumnFlow stores
    /// ObjectType.ColumnDataFlow.
    /// </summary>
    public static class DataColumnFlow { public static readonly Func<RepositoryDbContext, IQueryable<CustomFieldsData>> DB = context => context.DataColumnsFlows; public static readonly string Value = Type(SharedObjectTypeEnum.ObjectType.ColumnDataFlow); }
    public static class Domain { public static readonly Func<RepositoryDbContext, IQueryable<CustomFieldsData>> DB = context => context.Domains; public static readonly string Value = Type(SharedObjectTypeEnum.ObjectType.Domain); }
    public static class Database { public static readonly Func<RepositoryDbContext, IQueryable<CustomFieldsData>> DB = context => context.Databases; public static readonly string Value = Type(SharedObjectTypeEnum.ObjectType.Database); }
    /// <summary>
    /// GlossaryTerm stores ObjectType.Term.
    /// </summary>
    public static class GlossaryTerm { public static readonly Func<RepositoryDbContext, IQueryable<CustomFieldsData>> DB = context => context.GlossaryTerms; public static readonly string Value = Type(SharedObjectTypeEnum.ObjectType.Term); }
    public static class Lookup { public static readonly Func<RepositoryDbContext, IQueryable<CustomFieldsData>> DB = context => context.Lookups; public static readonly string Value = Type(SharedObjectTypeEnum.ObjectType.Lookup); }
    public static class LookupValue { public static readonly Func<RepositoryDbContext, IQueryable<CustomFieldsData>> DB = context => context.LookupsValues; public static readonly string Value = Type(SharedObjectTypeEnum.ObjectType.LookupValue); }
    public static class Parameter { public static readonly Func<RepositoryDbContext, IQueryable<CustomFieldsData>> DB = context => context.Parameters; public static readonly string Value = Type(SharedObjectTypeEnum.ObjectType.Parameter); }
    public static class Procedure { public static readonly Func<RepositoryDbContext, IQueryable<CustomFieldsData>> DB = context => context.Procedures; public static readonly string Value = Type(SharedObjectTypeEnum.ObjectType.Procedure); }
    public static class Report { public static readonly Func<RepositoryDbContext, IQueryable<CustomFieldsData>> DB = context => context.Reports; public static readonly string Value = Type(SharedObjectTypeEnum.ObjectType.Report); }
    public static class Table { public static readonly Func<RepositoryDbContext, IQueryable<CustomFieldsData>> DB = context => context.Tables; public static readonly string Value = Type(SharedObjectTypeEnum.ObjectType.Table); }
    /// <summary>
    /// TableRelation stores ObjectType.Relation.
    /// </summary>
    public static class TableRelation { public static readonly Func<RepositoryDbContext, IQueryable<CustomFieldsData>> DB = context => context.TablesRelations; public static readonly string Value = Type(SharedObjectTypeEnum.ObjectType.Relation); }
    public static class Trigger { public static readonly Func<RepositoryDbContext, IQueryable<CustomFieldsData>> DB = context => context.Triggers; public static readonly string Value = Type(SharedObjectTypeEnum.ObjectType.Trigger); }
    /// <summary>
    /// UniqueConstraint reads the UniqueConstraints set but stores ObjectType.Key.
    /// </summary>
    public static class UniqueConstraint { public static readonly Func<RepositoryDbContext, IQueryable<CustomFieldsData>> DB = context => context.UniqueConstraints; public static readonly string Value = Type(SharedObjectTypeEnum.ObjectType.Key); }
}
