/*
 * Extends a caller's filter so that rows also match when a custom field property contains a search
 * text. Each definition names a property on T. Each becomes a string Contains call, the calls are
 * joined with OR, and the result is ORed with the base filter under the base filter's parameter.
 * An empty search text or an empty definition list returns the base filter unchanged.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Filters.Parsers;
using Brivitro.Repository.Services.Tools;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.Features.CustomFields
{
    public static class CustomFieldFilterBuilder
    {
        public static Expression<Func<T, bool>> AppendCustomFieldFilters<T>(StringParser filter, IEnumerable<Repository.EntityFrameworkModel.Models.CustomFields> definitions, Expression<Func<T, bool>> baseFilter) where T : CustomFieldsData {
            if (string.IsNullOrEmpty(filter.Value))
                return baseFilter;
            var param = Expression.Parameter(typeof(T), "x");
            var members = new List<Expression>();
            // The method is string.Contains(string), so a field matches when its text includes the
            // search value anywhere.
            var equalsMethod = typeof(string).GetMethod("Contains", new[] { typeof(string) });
            var value = Expression.Constant(filter.Value, typeof(string));

            AppendCustomFieldsFilters(definitions, param, members);


            if (members.Count == 0)
            {
                return baseFilter;
            }

            Expression<Func<T, bool>> first = Expression.Lambda<Func<T, bool>>(Expression.Call(members[0], equalsMethod, value), param);

            foreach (var member in members)
            {
                var second = Expression.Lambda<Func<T, bool>>(Expression.Call(member, equalsMethod, value), param);
                first = Expression.Lambda<Func<T, bool>>(Expression.OrElse(first.Body, second.Body), param);
            }

            // The custom-field body was built against its own parameter x. It is rewritten onto
            // baseFilter's parameter so the returned lambda refers to a single parameter, which a
            // LINQ provider needs in order to translate it.
            return Expression.Lambda<Func<T, bool>>
                (Expression.OrElse(new ReplaceVisitor(first.Parameters[0], baseFilter.Parameters[0]).Visit(first.Body), baseFilter.Body), baseFilter.Parameters);
        }

        static void AppendCustomFieldsFilters(IEnumerable<Repository.EntityFrameworkModel.Models.CustomFields> customFields, ParameterExpression param, IList<Expression> members)
        {

            if (customFields != null)
            {
                foreach (Repository.EntityFrameworkModel.Models.CustomFields customField in customFields)
                {
                    // Expression.Property throws ArgumentException when FieldName is not a
                    // property of T.
                    members.Add(GetProperty(param, customField.FieldName));
                }
            }
        }

        static MemberExpression GetProperty(ParameterExpression param, string propertyName)
        {
            return Expression.Property(param, propertyName);
        }
    }
}
