using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.CustomFields;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Extensions;
using Brivitro.Repository.Services.Filters.Parsers;
using static Brivitro.Repository.Services.Filters.QueryFiltersEnum;

namespace Brivitro.Repository.Services.Filters;

/// <summary>
/// Gives the one FiltersManager that the query filter extension consults, with the list filters of each model that a
/// service filters (a service's filter enum names them); a filter not registered for a model is skipped by its callers.
/// An empty value filters nothing.
/// </summary>
public static class FiltersFactory
{
    private static readonly FiltersManager manager = Create();

    public static FiltersManager Get() => manager;

    private static FiltersManager Create()
    {
        var filters = new FiltersManager();
        // The data dictionary and reporting trees (DataDictionaryFilters).
        RegisterDatabaseObjectFilters<Tables>(filters);
        RegisterDatabaseObjectFilters<Procedures>(filters);
        RegisterDatabaseObjectFilters<Reports>(filters);
        // Column lists: name, title, description and the given custom fields (ColumnFilters).
        filters.Register<Columns, StringParser>(QueryFilters.Text, value => new StringParser(value),
            (query, filter, definitions, _) => query.Where(ColumnFilterBuilder.AppendFilters(filter, definitions)));
        // Relationship lists: name, title, description and the given custom fields (RelationshipFilters).
        filters.Register<TablesRelations, StringParser>(QueryFilters.Text, value => new StringParser(value),
            (query, filter, definitions, _) => query.Where(CustomFieldFilterBuilder.AppendCustomFieldFilters<TablesRelations>(filter, definitions,
                x => string.IsNullOrEmpty(filter.Value) || x.Name.Contains(filter.Value) || x.Title.Contains(filter.Value) || x.Description.Contains(filter.Value))));
        // Feedback comments (FeedbackCommentFilters), as the feedback lists search them.
        filters.Register<FeedbackComments, StringParser>(QueryFilters.Text, value => new StringParser(value),
            (query, filter, _, _) => string.IsNullOrEmpty(filter.Value) ? query : query.Where(x => x.Comment.Contains(filter.Value)));
        // Glossary entries (GlossaryEntryFilters): types by their codes, as the glossary tree filters them.
        filters.Register<GlossaryTerms, ArrayOfStringsParser>(QueryFilters.TypeIn, value => new ArrayOfStringsParser(value),
            (query, filter, _, _) => filter.Values.Length == 0 ? query : query.Where(x => filter.Values.Contains(x.Type.Code)));
        filters.Register<GlossaryTerms, StringParser>(QueryFilters.TypeEqual, value => new StringParser(value),
            (query, filter, _, _) => string.IsNullOrEmpty(filter.Value) ? query : query.Where(x => x.Type.Code == filter.Value));
        filters.Register<GlossaryTerms, StringParser>(QueryFilters.TypeNotEqual, value => new StringParser(value),
            (query, filter, _, _) => string.IsNullOrEmpty(filter.Value) ? query : query.Where(x => x.Type.Code != filter.Value));
        filters.Register<GlossaryTerms, StringParser>(QueryFilters.Name, value => new StringParser(value),
            (query, filter, _, _) => string.IsNullOrEmpty(filter.Value) ? query : query.Where(x => x.Title.Contains(filter.Value)));
        // Domain container items (ContainerItemFilters).
        filters.Register<ContainerTreeQueryModel, StringParser>(QueryFilters.Name, value => new StringParser(value),
            (query, filter, _, _) => string.IsNullOrEmpty(filter.Value) ? query : query.Where(x => x.Name.Contains(filter.Value) || x.Title.Contains(filter.Value)));
        return filters;
    }

    private static void RegisterDatabaseObjectFilters<T>(FiltersManager filters) where T : BaseDatabaseObject
    {
        filters.Register<T, IDsStringParser>(QueryFilters.DatabaseIn, value => new IDsStringParser(value),
            (query, filter, _, _) => filter.Values.Length == 0 ? query : query.Where(x => filter.Values.Contains(x.DatabaseId)));
        filters.Register<T, ArrayOfStringsParser>(QueryFilters.ClassIn, value => new ArrayOfStringsParser(value),
            (query, filter, _, _) => filter.Values.Length == 0 ? query : query.Where(x => filter.Values.Contains(x.Database.Class)));
        filters.Register<T, StringParser>(QueryFilters.Name, value => new StringParser(value),
            (query, filter, _, _) => string.IsNullOrEmpty(filter.Value) ? query : query.Where(x => x.Name.Contains(filter.Value) || x.Title.Contains(filter.Value)));
    }
}
