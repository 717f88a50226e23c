/*
 * Registers AutoMapper maps that turn data-quality entities and joined query rows into the models
 * the persistence layer returns. Each map is declared in the constructor and takes effect once the
 * profile is added to a mapper configuration. Rule details are flattened from an instance's Rule
 * navigation. Stored parameter and restriction text is parsed in the detailed-rule map but copied
 * as-is in the column-instance map. The column-instance map chooses run, column, table and
 * database values through null checks, so one row shape serves rows with or without a column.
 */
using System;
using AutoMapper;
using Brivitro.DataQuality.Models.JsonParsers;
using Brivitro.DataQuality.Services.JsonParsers;
using Brivitro.Persistence.Features.DataQuality.Instances.Models;
using Brivitro.Persistence.Features.DataQuality.Rules.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Persistence.Features.DataQuality.Instances.Profiles;

/// <summary>
/// Profile subclass with no fields; all of its maps are declared in the constructor, so adding or
/// changing a mapping means editing that body. Destination members not named in a ForMember call
/// fall back to AutoMapper's name-based matching or keep their defaults.
/// </summary>
public class DataQualityInstanceProfile : Profile
{
    /// <summary>
    /// Declares four maps, and none refers to another through a nested member here, so their order
    /// does not matter. The expressions read through related entities such as instance.Rule and
    /// src.Column.Table.Database, so on in-memory sources those navigations must be populated for
    /// the values to arrive.
    /// </summary>
    public DataQualityInstanceProfile()
    {
        // Copies only the identifying pair of an instance. These names would also pair by
        // convention, but with explicit ForMember calls a rename on either side shows up as a
        // compile error here.
        CreateMap<DqRuleInstances, ObjectIdWithType>()
            .ForMember(objectIdWithType => objectIdWithType.ObjectId, options => options.MapFrom(instance => instance.ObjectId))
            .ForMember(objectIdWithType => objectIdWithType.ObjectType, options => options.MapFrom(instance => instance.ObjectType));

        // Only the row payload is renamed, from RowValues to Values. Any other FailedRows members
        // are filled by same-name matching or stay at their defaults.
        CreateMap<DqFailedRows, FailedRows>()
            .ForMember(failedRow => failedRow.Values, options => options.MapFrom(dqFailedRow => dqFailedRow.RowValues));

        // Builds a rule view from an instance. RuleId comes from the instance itself and every
        // other listed member comes from instance.Rule, so instance-level settings such as its own
        // parameters, severity or filter are not carried over. Parameters and Restrictions are
        // stored as text on the rule and are turned into objects by RuleDefinitionParametersParser
        // and RuleRestrictionsParser; any exception from either is raised during the mapping call.
        // NullCanBeError is the rule's flag and is separate from the instance's NullIsError, which
        // the next map copies.
        CreateMap<DqRuleInstances, DataQualityDetailedRule>()
            .ForMember(rule => rule.RuleId, options => options.MapFrom(instance => instance.RuleId))
            .ForMember(rule => rule.Name, options => options.MapFrom(instance => instance.Rule.Name))
            .ForMember(rule => rule.Library, options => options.MapFrom(instance => instance.Rule.Library))
            .ForMember(rule => rule.ObjectType, options => options.MapFrom(instance => instance.Rule.ObjectType))
            .ForMember(rule => rule.Type, options => options.MapFrom(instance => instance.Rule.Type))
            .ForMember(rule => rule.DataTypes, options => options.MapFrom(instance => instance.Rule.DataTypes))
            .ForMember(rule => rule.Dimension, options => options.MapFrom(instance => instance.Rule.Dimension))
            .ForMember(rule => rule.Definition, options => options.MapFrom(instance => instance.Rule.Definition))
            .ForMember(rule => rule.Parameters, opt => opt.MapFrom(instance => RuleDefinitionParametersParser.Deserialize(instance.Rule.Parameters)))
            .ForMember(rule => rule.Description, options => options.MapFrom(instance => instance.Rule.Description))
            .ForMember(rule => rule.LikePattern, options => options.MapFrom(instance => instance.Rule.LikePattern))
            .ForMember(rule => rule.ClrFunctionName, options => options.MapFrom(instance => instance.Rule.ClrFunctionName))
            .ForMember(rule => rule.Restrictions, opt => opt.MapFrom(instance => RuleRestrictionsParser.Deserialize(instance.Rule.Restrictions)))
            .ForMember(rule => rule.SavingFailedRowsEnabled, options => options.MapFrom(instance => instance.Rule.SavingFailedRowsEnabled))
            .ForMember(rule => rule.IsBuiltIn, options => options.MapFrom(instance => instance.Rule.IsBuiltIn))
            .ForMember(dest => dest.NullCanBeError, opt => opt.MapFrom(src => src.Rule.NullCanBeError));

        // Flattens a joined row made of an instance, an optional last run and either a column or a
        // table into one record. Without LastRun, the run fields become null; StartDate is cast to
        // DateTime? so both branches share a type. Without a Column, ColumnId is 0 and the table
        // and database fields come from src.Table, which must then be set. The schema is shown
        // when ShowSchemaOverride is true, or when it is null and ShowSchema is true: dbo, Orders,
        // Sales gives dbo.Orders(Sales), otherwise Orders(Sales). CanEdit keeps its default value.
        CreateMap<DataQualityInstanceQueryResult, DataQualityColumnInstanceRaw>()
            .ForMember(dest => dest.RuleInstanceId, opt => opt.MapFrom(src => src.Instance.RuleInstanceId))
            .ForMember(dest => dest.RuleInstanceIdFilter, opt => opt.MapFrom(src => src.Instance.RuleInstanceId.ToString()))
            .ForMember(dest => dest.Parameters, opt => opt.MapFrom(src => src.Instance.Parameters))
            .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.Instance.Description))
            .ForMember(dest => dest.SeverityIndex, opt => opt.MapFrom(src => src.Instance.Severity))
            .ForMember(dest => dest.Enabled, opt => opt.MapFrom(src => src.Instance.Enabled))
            .ForMember(dest => dest.Filter, opt => opt.MapFrom(src => src.Instance.FilterSql))
            .ForMember(dest => dest.FailedRowsColumnsIds, opt => opt.MapFrom(src => src.Instance.FailedRowsColumnsId))
            .ForMember(dest => dest.SaveFailedRows, opt => opt.MapFrom(src => src.Instance.SaveFailedRows))
            .ForMember(dest => dest.FailedRowsColumnsAdditional, opt => opt.MapFrom(src => src.Instance.FailedRowsColumnsAdditional))
            .ForMember(dest => dest.OrderByColumns, opt => opt.MapFrom(src => src.Instance.FailedRowsColumnsSorting))
            .ForMember(dest => dest.NullIsError, opt => opt.MapFrom(src => src.Instance.NullIsError))
            .ForMember(dest => dest.CanEdit, opt => opt.Ignore())
            .ForMember(dest => dest.RuleId, opt => opt.MapFrom(src => src.Instance.RuleId))
            .ForMember(dest => dest.RuleName, opt => opt.MapFrom(src => src.Instance.Rule.Name))
            .ForMember(dest => dest.RuleType, opt => opt.MapFrom(src => src.Instance.Rule.Type))
            .ForMember(dest => dest.RuleObjectType, opt => opt.MapFrom(src => src.Instance.Rule.ObjectType))
            .ForMember(dest => dest.RuleLibrary, opt => opt.MapFrom(src => src.Instance.Rule.Library))
            .ForMember(dest => dest.RuleDimension, opt => opt.MapFrom(src => src.Instance.Rule.Dimension))
            .ForMember(dest => dest.RuleDescription, opt => opt.MapFrom(src => src.Instance.Rule.Description))
            .ForMember(dest => dest.RuleDataTypes, opt => opt.MapFrom(src => src.Instance.Rule.DataTypes))
            .ForMember(dest => dest.RuleRestrictions, opt => opt.MapFrom(src => src.Instance.Rule.Restrictions))
            .ForMember(dest => dest.Definition, opt => opt.MapFrom(src => src.Instance.Rule.Definition))
            .ForMember(dest => dest.TestedRowsCountDefinition, opt => opt.MapFrom(src => src.Instance.Rule.TestedRowsCountDefinition))
            .ForMember(dest => dest.RuleIsBuiltIn, opt => opt.MapFrom(src => src.Instance.Rule.IsBuiltIn))
            .ForMember(dest => dest.NullCanBeError, opt => opt.MapFrom(src => src.Instance.Rule.NullCanBeError))
            .ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.LastRun != null ? src.LastRun.Status : null))
            .ForMember(dest => dest.TestedRows, opt => opt.MapFrom(src => src.LastRun != null ? src.LastRun.TestedRows : null))
            .ForMember(dest => dest.FailedRows, opt => opt.MapFrom(src => src.LastRun != null ? src.LastRun.FailedRows : null))
            .ForMember(dest => dest.StartDate, opt => opt.MapFrom(src => src.LastRun != null ? (DateTime?)src.LastRun.StartDate : null))
            .ForMember(dest => dest.Errors, opt => opt.MapFrom(src => src.LastRun != null ? src.LastRun.Errors : null))
            .ForMember(dest => dest.ColumnId, opt => opt.MapFrom(src => src.Column != null ? src.Column.ColumnId : 0))
            .ForMember(dest => dest.ColumnItemType, opt => opt.MapFrom(src => src.Column != null ? src.Column.ItemType : null))
            .ForMember(dest => dest.ColumnName, opt => opt.MapFrom(src => src.Column != null ? src.Column.Name : null))
            .ForMember(dest => dest.ColumnTitle, opt => opt.MapFrom(src => src.Column != null ? src.Column.Title : null))
            .ForMember(dest => dest.ColumnDisplayNameFilter, opt => opt.MapFrom(src => src.Column != null ? src.Column.Name + "(" + src.Column.Title + ")" : null))
            .ForMember(dest => dest.ColumnStatus, opt => opt.MapFrom(src => src.Column != null ? src.Column.Status : null))
            .ForMember(dest => dest.ColumnSource, opt => opt.MapFrom(src => src.Column != null ? src.Column.Source : null))
            .ForMember(dest => dest.TableId, opt => opt.MapFrom(src => src.Column != null ? src.Column.Table.TableId : src.Table.TableId))
            .ForMember(dest => dest.TableName, opt => opt.MapFrom(src => src.Column != null ? src.Column.Table.Name : src.Table.Name))
            .ForMember(dest => dest.TableTitle, opt => opt.MapFrom(src => src.Column != null ? src.Column.Table.Title : src.Table.Title))
            .ForMember(dest => dest.TableObjectType, opt => opt.MapFrom(src => src.Column != null ? src.Column.Table.ObjectType : src.Table.ObjectType))
            .ForMember(dest => dest.TableSubType, opt => opt.MapFrom(src => src.Column != null ? src.Column.Table.Subtype : src.Table.Subtype))
            .ForMember(dest => dest.Schema, opt => opt.MapFrom(src => src.Column != null ? src.Column.Table.Schema : src.Table.Schema))
            .ForMember(dest => dest.TableDisplayNameFilter, opt => opt.MapFrom(src => src.Column != null
                                                                                           ? (src.Column.Table.Database.ShowSchemaOverride
                                                                                              ?? src.Column.Table.Database.ShowSchema == true)
                                                                                                 ? src.Column.Table.Schema + "." + src.Column.Table.Name + "(" + src.Column.Table.Title + ")"
                                                                                                 : src.Column.Table.Name + "(" + src.Column.Table.Title + ")"
                                                                                           : (src.Table.Database.ShowSchemaOverride
                                                                                              ?? src.Table.Database.ShowSchema == true)
                                                                                              ? src.Table.Schema + "." + src.Table.Name + "(" + src.Table.Title + ")"
                                                                                              : src.Table.Name + "(" + src.Table.Title + ")"))
            .ForMember(dest => dest.TableStatus, opt => opt.MapFrom(src => src.Column != null ? src.Column.Table.Status : src.Table.Status))
            .ForMember(dest => dest.TableSource, opt => opt.MapFrom(src => src.Column != null ? src.Column.Table.Source : src.Table.Source))
            .ForMember(dest => dest.DatabaseId, opt => opt.MapFrom(src => src.Column != null ? src.Column.Table.DatabaseId : src.Table.DatabaseId))
            .ForMember(dest => dest.DatabaseTitle, opt => opt.MapFrom(src => src.Column != null ? src.Column.Table.Database.Title : src.Table.Database.Title))
            .ForMember(dest => dest.DatabaseClass, opt => opt.MapFrom(src => src.Column != null ? src.Column.Table.Database.Class : src.Table.Database.Class))
            .ForMember(dest => dest.DatabaseType, opt => opt.MapFrom(src => src.Column != null ? src.Column.Table.Database.Type : src.Table.Database.Type))
            .ForMember(dest => dest.ShowSchema, opt => opt.MapFrom(src => src.Column != null ? src.Column.Table.Database.ShowSchema : src.Table.Database.ShowSchema))
            .ForMember(dest => dest.ShowSchemaOverride, opt => opt.MapFrom(src => src.Column != null ? src.Column.Table.Database.ShowSchemaOverride : src.Table.Database.ShowSchemaOverride));
    }
}
