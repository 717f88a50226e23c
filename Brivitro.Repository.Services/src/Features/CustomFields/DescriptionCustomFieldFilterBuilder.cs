/*
 * Widens a base filter so that rows also match when a description-class custom field contains the
 * search text. Only definitions whose CustomFieldClass.Code is "DESCRIPTION" add a property. Each
 * becomes a string Contains call, the calls are ORed together, and the result is ORed with the
 * base filter. With an empty search text or no description fields, the base filter comes back
 * unchanged.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Filters.Parsers;
using Brivitro.Repository.Services.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.Features.CustomFields
{
    public static class DescriptionCustomFieldFilterBuilder
    {
        public static Expression<Func<T, bool>> AppendCustomFieldFilters<T>(StringParser filter, IEnumerable<Repository.EntityFrameworkModel.Models.CustomFields> definitions, Expression<Func<T, bool>> baseFilter) where T : CustomFieldsData {
            if (string.IsNullOrEmpty(filter.Value))
                return baseFilter;
            var param = Expression.Parameter(typeof(T), "x");
            var members = new List<Expression>();
            // string.Contains(string) is the method used, so any occurrence of the search value as
            // a substring counts as a match.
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

            return Expression.Lambda<Func<T, bool>>
                (Expression.OrElse(new ReplaceVisitor(first.Parameters[0], baseFilter.Parameters[0]).Visit(first.Body), baseFilter.Body), baseFilter.Parameters);
        }

        static void AppendCustomFieldsFilters(IEnumerable<Repository.EntityFrameworkModel.Models.CustomFields> customFields, ParameterExpression param, IList<Expression> members)
        {

            // A definition with no class or no code counts as non-description through ?? false.
            // The code comparison is exact and case-sensitive.
            var descriptionCustomFields = customFields?.Where(x => x.CustomFieldClass?.Code?.Equals("DESCRIPTION") ?? false);
            if (descriptionCustomFields != null)
            {
                foreach (var x in descriptionCustomFields)
                {
                    members.Add(GetProperty(param, x.FieldName));
                }
            }
        }

        static MemberExpression GetProperty(ParameterExpression param, string propertyName)
        {
            return Expression.Property(param, propertyName);
        }
    }
}
