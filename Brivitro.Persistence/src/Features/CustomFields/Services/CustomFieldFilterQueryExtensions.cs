/*
 * Turns lists of custom field conditions into WHERE clauses on the numbered Field columns, then
 * runs them against the unrestricted queries of five object providers. Each public method takes
 * its provider's query without permission checks, applies WhereCustomFields, selects the object id
 * and executes at once with ToListAsync. WhereCustomFields builds each condition as an expression
 * tree by hand, because the column to read is known only by name at run time.
 */
using System.Linq.Expressions;
using Brivitro.Persistence.Features.DataSets;
using Brivitro.Persistence.Features.GlossaryEntries;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Persistence.Features.Programs;
using Brivitro.Persistence.Features.Reports;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Microsoft.EntityFrameworkCore;
using Ef = Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.CustomFields.Services;

/// <summary>
/// Ids of the objects of each kind whose custom field columns meet every given <see cref="CustomFieldFilter"/>
/// (without permission checks): data sets, programs, reports, lookups and glossary entries by their own ids.
/// </summary>
internal static class CustomFieldFilterQueryExtensions
{
    /// <summary>
    /// Runs immediately: unlike the query providers, this returns loaded ids rather than a query.
    /// </summary>
    public static Task<List<int>> GetTablesLinkedWithReportLikeObjectAsync(this IDataSetsQueryProvider provider,
        IList<CustomFieldFilter> filters, CancellationToken cancellationToken = default)
        => provider.GetBaseQueryWithoutPermissions().WhereCustomFields(filters).Select(table => table.TableId).ToListAsync(cancellationToken);

    public static Task<List<int>> GetProceduresLinkedWithReportLikeObjectAsync(this IProgramSetsQueryProvider provider,
        IList<CustomFieldFilter> filters, CancellationToken cancellationToken = default)
        => provider.GetBaseQueryWithoutPermissions().WhereCustomFields(filters).Select(procedure => procedure.ProcedureId).ToListAsync(cancellationToken);

    public static Task<List<int>> GetReportsLinkedWithReportLikeObjectAsync(this IReportsQueryProvider provider,
        IList<CustomFieldFilter> filters, CancellationToken cancellationToken = default)
        => provider.GetBaseQueryWithoutPermissions().WhereCustomFields(filters).Select(report => report.ReportId).ToListAsync(cancellationToken);

    public static Task<List<int>> GetLookupLinkedWithReportAsync(this ILookupsQueryProvider provider,
        IList<CustomFieldFilter> filters, CancellationToken cancellationToken = default)
        => provider.GetBaseQueryWithoutPermissions().WhereCustomFields(filters).Select(lookup => lookup.LookupId).ToListAsync(cancellationToken);

    public static Task<List<int>> GetTermLinkedWithReportAsync(this IGlossaryEntriesQueryProvider provider,
        IList<CustomFieldFilter> filters, CancellationToken cancellationToken = default)
        => provider.GetBaseQueryWithoutPermissions().WhereCustomFields(filters).Select(term => term.TermId).ToListAsync(cancellationToken);

    /// <summary>
    /// Each condition adds its own Where, so a row must meet all of them. A null or empty filter
    /// list returns the query unchanged.
    /// </summary>
    internal static IQueryable<T> WhereCustomFields<T>(this IQueryable<T> query, IEnumerable<CustomFieldFilter> filters)
        where T : CustomFieldsData
    {
        foreach (CustomFieldFilter filter in filters ?? Enumerable.Empty<CustomFieldFilter>())
        {
            // Field1 ... Field100 are mapped columns; the name is checked so no other property can be reached.
            int slot = CustomFieldsData.GetFieldColumnIndexInArray(filter.CustomFieldName);
            // The slot is zero-based here: slot 2 reads "Field3".
            string column = "Field" + (slot + 1);
            ParameterExpression item = Expression.Parameter(typeof(T), "item");
            // Builds EF.Property<string>(item, "FieldN") with Expression.Call, because the
            // property name is not known at compile time; EF Core translates it to that column.
            Expression value = Expression.Call(typeof(EF), nameof(EF.Property), new[] { typeof(string) }, item, Expression.Constant(column));

            if (filter.IsRequired)
            {
                // Both null and the empty string count as missing; a value of spaces does not.
                Expression hasValue = Expression.AndAlso(
                    Expression.NotEqual(value, Expression.Constant(null, typeof(string))),
                    Expression.NotEqual(value, Expression.Constant(string.Empty)));
                query = query.Where(Expression.Lambda<Func<T, bool>>(hasValue, item));
            }

            // A null or empty value list adds no value condition, so IsRequired can stand on its
            // own.
            if (filter.CustomFieldValues is { Count: > 0 })
            {
                List<string> values = filter.CustomFieldValues;
                // Enumerable.Contains over a constant list translates to an IN list. The constant
                // holds the filter's list object itself, not a copy.
                Expression isListed = Expression.Call(typeof(Enumerable), nameof(Enumerable.Contains), new[] { typeof(string) },
                    Expression.Constant(values), value);
                query = query.Where(Expression.Lambda<Func<T, bool>>(isListed, item));
            }
        }

        return query;
    }
}
