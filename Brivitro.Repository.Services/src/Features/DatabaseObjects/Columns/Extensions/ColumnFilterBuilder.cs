/*
 * Builds the predicate used to filter column rows by a parsed search string. The column-level part
 * is built first, then handed with the custom field definitions to CustomFieldFilterBuilder, which
 * returns the combined expression.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.CustomFields;
using Brivitro.Repository.Services.Filters.Parsers;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Extensions
{
    using Columns = Brivitro.Repository.EntityFrameworkModel.Models.Columns;
    using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

    public static class ColumnFilterBuilder
    {
        public static Expression<Func<Columns, bool>> AppendFilters(StringParser filter, IEnumerable<CustomFields> definitions)
        {
            var expression = ColumnFilterLambdaExpression(filter);

            return CustomFieldFilterBuilder.AppendCustomFieldFilters<Columns>(filter, definitions, expression);
        }

        private static Expression<Func<Columns, bool>> ColumnFilterLambdaExpression(StringParser filter)
        {
            // An empty or null search value makes every column match; otherwise a column matches
            // when its name, description or title contains the value, e.g. "cust" matches a column
            // named "customer_id".
            return x => string.IsNullOrEmpty(filter.Value)
                   || x.Name.Contains(filter.Value)
                   || x.Description.Contains(filter.Value)
                   || x.Title.Contains(filter.Value);
        }
    }
}
