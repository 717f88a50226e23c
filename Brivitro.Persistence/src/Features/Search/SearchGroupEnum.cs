/*
 * Defines the fixed set of search groups and the per-group facts that search code looks up for
 * each one: wire names, display names, SQL resource file names, which filter kinds apply, and
 * which custom fields are visible. Each lookup is a switch over the group, and most of them throw
 * NotSupportedException for a value that is not a declared member. EnumToString and StringToEnum
 * are inverses, so a group survives a round trip through its upper-case wire name. The custom
 * field filter comes in two forms that must agree: a compiled delegate for in-memory lists and an
 * expression tree that Entity Framework can translate to SQL.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.Search;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

public static class SearchGroupEnum
{
    /// <summary>
    /// The members take the values 0 to 11 in the order declared, and that order is the same as the
    /// one GetAllInOrder returns. Adding a member means adding an arm to every switch below, or
    /// that lookup will throw for it.
    /// </summary>
    public enum SearchGroup
    {
        DataSet,
        Column,
        Report,
        Term,
        BusinessDomain,
        DataDomain,
        DataSource,
        Lookup,
        ReportField,
        Program,
        ProgramInput,
        Keyword
    }


    /// <summary>
    /// Produces the upper-case wire name that StringToEnum reads back; for example, BusinessDomain
    /// becomes "BUSINESS_DOMAIN".
    /// </summary>
    public static string EnumToString(SearchGroup value)
    {
        return value switch
        {
            SearchGroup.DataSet => "DATA_SET",
            SearchGroup.Column => "COLUMN",
            SearchGroup.Report => "REPORT",
            SearchGroup.Term => "TERM",
            SearchGroup.BusinessDomain => "BUSINESS_DOMAIN",
            SearchGroup.DataDomain => "DATA_DOMAIN",
            SearchGroup.DataSource => "DATA_SOURCE",
            SearchGroup.Lookup => "LOOKUP",
            SearchGroup.ReportField => "REPORT_FIELD",
            SearchGroup.Program => "PROGRAM",
            SearchGroup.ProgramInput => "PROGRAM_INPUT",
            SearchGroup.Keyword => "KEYWORD",
            _ => throw new NotSupportedException(),
        };
    }

    /// <summary>
    /// Matching ignores case because the input is upper-cased first, so "data_set" and "Data_Set"
    /// both give DataSet. A null input becomes a null switch value and falls to the throwing arm,
    /// as does any unknown name. ToUpper uses the current culture.
    /// </summary>
    public static SearchGroup StringToEnum(string value)
    {
        return value?.ToUpper() switch
        {
            "DATA_SET" => SearchGroup.DataSet,
            "COLUMN" => SearchGroup.Column,
            "REPORT" => SearchGroup.Report,
            "TERM" => SearchGroup.Term,
            "BUSINESS_DOMAIN" => SearchGroup.BusinessDomain,
            "DATA_DOMAIN" => SearchGroup.DataDomain,
            "DATA_SOURCE" => SearchGroup.DataSource,
            "LOOKUP" => SearchGroup.Lookup,
            "REPORT_FIELD" => SearchGroup.ReportField,
            "PROGRAM" => SearchGroup.Program,
            "PROGRAM_INPUT" => SearchGroup.ProgramInput,
            "KEYWORD" => SearchGroup.Keyword,
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// This is the order of synchronous search.
    /// </summary>
    public static SearchGroup[] GetAllInOrder()
    {
        // Returns a new array on each call, so callers may change it without affecting later
        // calls.
        return
        [
            SearchGroup.DataSet,
            SearchGroup.Column,
            SearchGroup.Report,
            SearchGroup.Term,
            SearchGroup.BusinessDomain,
            SearchGroup.DataDomain,
            SearchGroup.DataSource,
            SearchGroup.Lookup,
            SearchGroup.ReportField,
            SearchGroup.Program,
            SearchGroup.ProgramInput,
            SearchGroup.Keyword
        ];
    }

    /// <summary>
    /// Keeps the search order while dropping groups; for example, a filter that rejects Keyword
    /// returns the first eleven groups in their usual order.
    /// </summary>
    public static SearchGroup[] GetInOrder(Func<SearchGroup, bool> filter)
    {
        return GetAllInOrder().Where(filter).ToArray();
    }
    public static string GetDisplayName(SearchGroup value)
    {
        return value switch
        {
            SearchGroup.DataSet => "Data Sets",
            SearchGroup.Column => "Columns",
            SearchGroup.Report => "Reports",
            SearchGroup.Term => "Terms",
            SearchGroup.BusinessDomain => "Business Domains",
            SearchGroup.DataDomain => "Data Domains",
            SearchGroup.DataSource => "Data Sources",
            SearchGroup.Lookup => "Lookups",
            SearchGroup.ReportField => "Report Fields",
            SearchGroup.Program => "Programs",
            SearchGroup.ProgramInput => "Program Inputs",
            SearchGroup.Keyword => "Keywords",
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// Accepts the wire name, so "report_field" gives "Report Fields". Null or unknown input throws
    /// through StringToEnum.
    /// </summary>
    public static string GetDisplayName(string value)
    {
        return GetDisplayName(StringToEnum(value));
    }

    /// <summary>
    /// Keyword is the only group whose SQL file depends on globalViewer. Every other group ignores
    /// that flag.
    /// </summary>
    public static string GetBaseQueryResourcePath(SearchGroup value, bool globalViewer = false)
    {
        return value switch
        {
            SearchGroup.DataSet => "DataSetSearch.sql",
            SearchGroup.Column => "ColumnsSearch.sql",
            SearchGroup.Report => "ReportsSearch.sql",
            SearchGroup.Term => "TermsSearch.sql",
            SearchGroup.BusinessDomain => "BusinessDomainsSearch.sql",
            SearchGroup.DataDomain => "DataDomainsSearch.sql",
            SearchGroup.DataSource => "DataSourceSearch.sql",
            SearchGroup.Lookup => "LookupsSearch.sql",
            SearchGroup.ReportField => "ReportFieldsSearch.sql",
            SearchGroup.Program => "ProgramsSearch.sql",
            SearchGroup.ProgramInput => "ProgramInputsSearch.sql",
            SearchGroup.Keyword => globalViewer ? "KeywordsSearchWhenGlobalViewer.sql" : "KeywordsSearch.sql",
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// Keyword is the only group without asset type filters.
    /// </summary>
    public static bool HasAssetTypeFilters(SearchGroup value)
    {
        return value switch
        {
            SearchGroup.DataSet => true,
            SearchGroup.Column => true,
            SearchGroup.Report => true,
            SearchGroup.Term => true,
            SearchGroup.BusinessDomain => true,
            SearchGroup.DataDomain => true,
            SearchGroup.DataSource => true,
            SearchGroup.Lookup => true,
            SearchGroup.ReportField => true,
            SearchGroup.Program => true,
            SearchGroup.ProgramInput => true,
            SearchGroup.Keyword => false,
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// Only DataSet, Column, Report, Term, ReportField and Program support object subtype filters.
    /// </summary>
    public static bool HasObjectSubtypeFilters(SearchGroup value)
    {
        return value switch
        {
            SearchGroup.DataSet => true,
            SearchGroup.Column => true,
            SearchGroup.Report => true,
            SearchGroup.Term => true,
            SearchGroup.BusinessDomain => false,
            SearchGroup.DataDomain => false,
            SearchGroup.DataSource => false,
            SearchGroup.Lookup => false,
            SearchGroup.ReportField => true,
            SearchGroup.Program => true,
            SearchGroup.ProgramInput => false,
            SearchGroup.Keyword => false,
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// DataSet, Column, Report, Lookup, ReportField, Program, ProgramInput and Keyword support data
    /// source filters; Term, BusinessDomain, DataDomain and DataSource do not.
    /// </summary>
    public static bool HasDataSourceFilters(SearchGroup value)
    {
        return value switch
        {
            SearchGroup.DataSet => true,
            SearchGroup.Column => true,
            SearchGroup.Report => true,
            SearchGroup.Term => false,
            SearchGroup.BusinessDomain => false,
            SearchGroup.DataDomain => false,
            SearchGroup.DataSource => false,
            SearchGroup.Lookup => true,
            SearchGroup.ReportField => true,
            SearchGroup.Program => true,
            SearchGroup.ProgramInput => true,
            SearchGroup.Keyword => true,
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// This set differs from HasDataSourceFilters only for Term, which gets data source type
    /// filters but not data source filters.
    /// </summary>
    public static bool HasDataSourceTypeFilters(SearchGroup value)
    {
        return value switch
        {
            SearchGroup.DataSet => true,
            SearchGroup.Column => true,
            SearchGroup.Report => true,
            SearchGroup.Term => true,
            SearchGroup.BusinessDomain => false,
            SearchGroup.DataDomain => false,
            SearchGroup.DataSource => false,
            SearchGroup.Lookup => true,
            SearchGroup.ReportField => true,
            SearchGroup.Program => true,
            SearchGroup.ProgramInput => true,
            SearchGroup.Keyword => true,
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// DataSource has platform filters even though it has no data source or data source type
    /// filters. Term and both domain groups have none.
    /// </summary>
    public static bool HasPlatformFilters(SearchGroup value)
    {
        return value switch
        {
            SearchGroup.DataSet => true,
            SearchGroup.Column => true,
            SearchGroup.Report => true,
            SearchGroup.Term => false,
            SearchGroup.BusinessDomain => false,
            SearchGroup.DataDomain => false,
            SearchGroup.DataSource => true,
            SearchGroup.Lookup => true,
            SearchGroup.ReportField => true,
            SearchGroup.Program => true,
            SearchGroup.ProgramInput => true,
            SearchGroup.Keyword => true,
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// Only DataSet and Program report a definition. The default arm returns false instead of
    /// throwing, so an undeclared value also gives false.
    /// </summary>
    public static bool HasDefinition(SearchGroup value)
    {
        return value switch
        {
            SearchGroup.DataSet => true,
            SearchGroup.Program => true,
            _ => false
        };
    }

    public static Func<CustomFields, bool> GetCustomFieldFilterPredicate(SearchGroup? group)
    {
        // Null means no group, and matches a field visible for any asset kind. This list matches
        // the expression version, including DomainVisibility and AreaVisibility.
        return group switch
        {
            SearchGroup.DataSet => x => x.TableVisibility == true,
            SearchGroup.Column or SearchGroup.ReportField => x => x.ColumnVisibility == true,
            SearchGroup.Report => x => x.ReportVisibility == true,
            SearchGroup.Term => x => x.DocumentationVisibility == true || x.TermVisibility == true,
            SearchGroup.BusinessDomain or SearchGroup.DataDomain => x => x.DomainVisibility == true || x.AreaVisibility == true,
            SearchGroup.DataSource => x => x.DocumentationVisibility == true,
            SearchGroup.Lookup => x => x.LookupVisibility == true || x.LookupValueVisibility == true,
            SearchGroup.Program => x => x.ProcedureVisibility == true || x.TriggerVisibility == true,
            SearchGroup.ProgramInput => x => x.ParameterVisibility == true,
            SearchGroup.Keyword => x => false,
            null => x => x.TableVisibility == true || x.ColumnVisibility == true || x.TriggerVisibility == true || x.ProcedureVisibility == true || x.ParameterVisibility == true || x.TermVisibility == true || x.LookupValueVisibility == true || x.LookupVisibility == true || x.DocumentationVisibility == true || x.ReportVisibility == true || x.DomainVisibility == true || x.AreaVisibility == true,
            _ => x => false
        };
    }

    /// <summary>
    /// Each arm must match GetCustomFieldFilterPredicate. An in-memory filter and a database filter
    /// for the same group would otherwise keep different custom fields. For Keyword, and for any
    /// undeclared value, it keeps no field.
    /// </summary>
    public static Expression<Func<CustomFields, bool>> GetCustomFieldFilterExpression(SearchGroup? group)
    {
        return group switch
        {
            SearchGroup.DataSet => (x => x.TableVisibility == true),
            SearchGroup.Column or SearchGroup.ReportField => (x => x.ColumnVisibility == true),
            SearchGroup.Report => (x => x.ReportVisibility == true),
            SearchGroup.Term => (x => x.DocumentationVisibility == true || x.TermVisibility == true),
            SearchGroup.BusinessDomain or SearchGroup.DataDomain => (x => x.DomainVisibility == true || x.AreaVisibility == true),
            SearchGroup.DataSource => (x => x.DocumentationVisibility == true),
            SearchGroup.Lookup => (x => x.LookupVisibility == true || x.LookupValueVisibility == true),
            SearchGroup.Program => (x => x.ProcedureVisibility == true || x.TriggerVisibility == true),
            SearchGroup.ProgramInput => (x => x.ParameterVisibility == true),
            SearchGroup.Keyword => (x => false),
            null => (x => x.TableVisibility == true || x.ColumnVisibility == true || x.TriggerVisibility == true || x.ProcedureVisibility == true || x.ParameterVisibility == true || x.TermVisibility == true || x.LookupValueVisibility == true || x.LookupVisibility == true || x.DocumentationVisibility == true || x.ReportVisibility == true || x.DomainVisibility == true || x.AreaVisibility == true),
            _ => (x => false)
        };
    }

    /// <summary>
    /// Every group except Keyword searches descriptions. The default arm means an undeclared value
    /// also returns true instead of throwing.
    /// </summary>
    public static bool HasSearchInDescription(SearchGroup value)
    {
        return value switch
        {
            SearchGroup.Keyword => false,
            _ => true
        };
    }
}
