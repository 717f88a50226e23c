/*
 * Keeps a registry, per model type and filter name, of a parser that turns the raw filter string
 * into an IQueryFilterParser and a handler that applies the parsed value to a query. Register
 * wraps the strongly typed delegates into object-typed ones, so models of different types share
 * one store. Invoke looks up both, parses the value, runs the handler and casts the result back. A
 * filter must be registered for the model before Has returns true or Invoke can use it.
 */
using System.Collections.Concurrent;
using Brivitro.Repository.Services.Filters.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Filters;
public class FiltersManager
{
    /// <summary>
    /// Outer key is the model type; the inner dictionary maps each filter name to its parser
    /// factory.
    /// </summary>
    private readonly IDictionary<Type, IDictionary<QueryFiltersEnum.QueryFilters, Func<string, IQueryFilterParser>>> parsers;
    /// <summary>
    /// Same keys as parsers; the handler takes the query, parsed value, custom fields and the
    /// schema flag.
    /// </summary>
    private readonly IDictionary<Type, IDictionary<QueryFiltersEnum.QueryFilters, Func<IQueryable<object>, IQueryFilterParser, IEnumerable<CustomFields>, bool, IQueryable<object>>>> handlers;
    internal FiltersManager()
    {
        parsers = new ConcurrentDictionary<Type, IDictionary<QueryFiltersEnum.QueryFilters, Func<string, IQueryFilterParser>>>();
        handlers = new ConcurrentDictionary<Type, IDictionary<QueryFiltersEnum.QueryFilters, Func<IQueryable<object>, IQueryFilterParser, IEnumerable<CustomFields>, bool, IQueryable<object>>>>();
    }
    public void Register<TModel, TParser>(QueryFiltersEnum.QueryFilters filterName, Func<string, TParser> parser, Func<IQueryable<TModel>, TParser, IEnumerable<CustomFields>, bool, IQueryable<TModel>> handler)
        where TModel : class
        where TParser : IQueryFilterParser
    {
        // Parsers and handlers are created together for a type, so checking only handlers is
        // enough to know both exist.
        if (!this.handlers.ContainsKey(typeof(TModel)))
        {
            this.parsers.Add(typeof(TModel), new Dictionary<QueryFiltersEnum.QueryFilters, Func<string, IQueryFilterParser>>());
            this.handlers.Add(typeof(TModel), new Dictionary<QueryFiltersEnum.QueryFilters, Func<IQueryable<object>, IQueryFilterParser, IEnumerable<CustomFields>, bool, IQueryable<object>>>());
        }

        // Each filter name may be registered once per model; a second registration throws instead
        // of replacing the first.
        if (this.handlers[typeof(TModel)].ContainsKey(filterName))
        {
            throw new ArgumentException($"Filter {filterName} already defined for a {typeof(TModel)} model.");
        }
        this.parsers[typeof(TModel)].Add(filterName, fValue => parser(fValue));
        // The casts back to IQueryable<TModel> and TParser succeed because the stored delegate is
        // only reached through Invoke with the same TModel and the parser built for that name.
        this.handlers[typeof(TModel)].Add(filterName, (fQuery, fParser, customFields, contextShowSchema) => handler((IQueryable<TModel>)fQuery, (TParser)fParser, customFields, contextShowSchema));
    }

    /// <summary>
    /// Checks both registries, so it returns false unless the parser and the handler are both
    /// present.
    /// </summary>
    public bool Has<TModel>(QueryFiltersEnum.QueryFilters filterName)
    {
        return this.handlers.ContainsKey(typeof(TModel)) && this.handlers[typeof(TModel)].ContainsKey(filterName) &&
            this.parsers.ContainsKey(typeof(TModel)) && this.parsers[typeof(TModel)].ContainsKey(filterName);
    }

    private Func<IQueryable<object>, IQueryFilterParser, IEnumerable<CustomFields>, bool, IQueryable<object>> GetHandler<TModel>(QueryFiltersEnum.QueryFilters filterName)
    {
        if (!Has<TModel>(filterName))
        {
            throw new ArgumentException($"Filter {filterName} not defined for a {typeof(TModel)} model.");
        }
        return this.handlers[typeof(TModel)][filterName];
    }
    private Func<string, IQueryFilterParser> GetParser<TModel>(QueryFiltersEnum.QueryFilters filterName)
    {
        if (!Has<TModel>(filterName))
        {
            throw new ArgumentException($"Filter {filterName} not defined for a {typeof(TModel)} model.");
        }
        return this.parsers[typeof(TModel)][filterName];
    }

    /// <summary>
    /// Throws ArgumentException if the filter is not registered for TModel. The class constraint
    /// lets IQueryable&lt;TModel&gt; pass as IQueryable&lt;object&gt; through covariance.
    /// </summary>
    public IQueryable<TModel> Invoke<TModel>(ref IQueryable<TModel> query, QueryFiltersEnum.QueryFilters filterName, string filterValue, IEnumerable<CustomFields> customFields, bool contextShowSchema) where TModel : class
    {
        var parser = GetParser<TModel>(filterName);
        var handler = GetHandler<TModel>(filterName);
        var parsedValue = parser(filterValue);
        return handler(query, parsedValue, customFields, contextShowSchema) as IQueryable<TModel>;
    }
}
