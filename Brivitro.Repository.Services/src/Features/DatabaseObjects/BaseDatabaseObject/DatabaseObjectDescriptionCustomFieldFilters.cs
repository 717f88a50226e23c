/*
 * Adds a text-search filter to a query of database objects. When the filter has a value, a row
 * matches if its Title, Schema, Name, DescriptionSearch or any custom-field property whose
 * definition has Code DESCRIPTION contains that value. AppendFilters builds one lambda over a
 * single parameter and appends the custom-field members to the fixed list. It then ORs a Contains
 * call for each member into that lambda. The result stays an expression tree passed to Where, so
 * the query provider translates the whole predicate.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Filters.Parsers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject
{
    using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;
    public static class DatabaseObjectDescriptionCustomFieldFilters
    {
        public static IQueryable<T> AppendFilters<T>(this IQueryable<T> source, StringParser filter,
            IEnumerable<CustomFields> definitions) where T : Brivitro.Repository.EntityFrameworkModel.Customization.BaseDatabaseObject
        {
            // A null or empty value leaves the query unchanged; filter itself is dereferenced, so
            // it must not be null.
            if (string.IsNullOrEmpty(filter.Value))
                return source;

            // Every member expression and every lambda body share this one parameter, which is
            // what lets the bodies be joined with OrElse without rebinding.
            var param = Expression.Parameter(typeof(T), "x");

            var members = new List<MemberExpression>
            {
                GetProperty(param, nameof(Brivitro.Repository.EntityFrameworkModel.Customization.BaseDatabaseObject.Title)),
                GetProperty(param, nameof(Brivitro.Repository.EntityFrameworkModel.Customization.BaseDatabaseObject.Schema)),
                GetProperty(param, nameof(Brivitro.Repository.EntityFrameworkModel.Customization.BaseDatabaseObject.Name)),
                GetProperty(param, nameof(Brivitro.Repository.EntityFrameworkModel.Customization.BaseDatabaseObject.DescriptionSearch)),
            };

            // Picks the single-argument string overload of Contains, so each check is a substring
            // test on the member's value.
            var contains = typeof(string).GetMethod("Contains", new[] { typeof(string) });
            var constant = Expression.Constant(filter.Value, typeof(string));

            var cont = Expression.Lambda<Func<T, bool>>(
                Expression.Call(members[0], contains, constant),
                param);

            // Has to run before the loop because it adds to members in place; otherwise custom
            // description fields would never join the OR chain.
            AppendCustomFieldsFilters(definitions, param, members);
            foreach (var member in members)
            {
                var filterer = Expression.Lambda<Func<T, bool>>(
                    Expression.Call(member, contains, constant),
                    param);
                // Each pass wraps the previous body. With the four fixed members and one custom
                // field, the final body is a left-nested OR of six Contains calls, because Title
                // seeds the chain and is visited again as the loop's first member.
                cont = Expression.Lambda<Func<T, bool>>(
                    Expression.OrElse(cont.Body, filterer.Body),
                    param);
            }

            return source.Where(cont);
        }

        static void AppendCustomFieldsFilters(IEnumerable<CustomFields> customFields, ParameterExpression param, IList<MemberExpression> members)
        {
            // A null definitions list adds nothing. A FieldName that is not a property of T makes
            // Expression.Property throw when the filter is built.
            var custom = customFields?.Where(x => x.Code.Equals("DESCRIPTION"));
            if (custom != null)
                foreach (var item in custom)
                    members.Add(GetProperty(param, item.FieldName));
        }

        static MemberExpression GetProperty(ParameterExpression param, string propertyName)
        {
            return Expression.Property(param, propertyName);
        }
    }
}
