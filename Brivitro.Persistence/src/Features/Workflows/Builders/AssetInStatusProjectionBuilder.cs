/*
 * Extends an existing projection lambda from T to AssetInStatusQueryModel with extra property
 * bindings named at runtime. AppendProjection copies the lambda's current member bindings and asks
 * BindCfField for one new binding per field name. It then rebuilds the initializer on the same
 * constructor call and the same parameter, so the result is still a one-argument lambda over T.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Persistence.Features.Workflows.Builders
{
    public static class AssetInStatusProjectionBuilder
    {
        public static Expression<Func<T, AssetInStatusQueryModel>> AppendProjection<T>(this Expression<Func<T, AssetInStatusQueryModel>> existingProjection, IEnumerable<string> cfFieldNames, Func<ParameterExpression, MemberExpression, string, Expression> cfFieldValueExpressionFunc = null)
        {
            // A null or empty name list returns the original lambda unchanged, without checking
            // its shape.
            if (cfFieldNames.IsNullOrEmpty())
            {
                return existingProjection;
            }

            // Only a member-initializer body can be extended, because new bindings are appended to
            // its binding list and constructor call.
            if (existingProjection.Body is not MemberInitExpression memberInit)
            {
                throw new ArgumentException("Existing projection must be a MemberInitExpression.", nameof(existingProjection));
            }

            var bindings = memberInit.Bindings.ToList();
            // New bindings must use this same parameter object; a fresh parameter of type T would
            // leave the rebuilt lambda referring to an unbound variable.
            var existingParameter = existingProjection.Parameters[0];

            // Add dynamic field bindings
            foreach (var fieldName in cfFieldNames)
            {
                var binding = BindCfField(fieldName, existingParameter, cfFieldValueExpressionFunc);
                bindings.Add(binding);
            }

            var newProjectionExpression = Expression.MemberInit(memberInit.NewExpression, bindings);

            return Expression.Lambda<Func<T, AssetInStatusQueryModel>>(newProjectionExpression, existingParameter);
        }

        private static MemberAssignment BindCfField(string cfFieldName, ParameterExpression sourceParam, Func<ParameterExpression, MemberExpression, string, Expression> cfFieldValueExpressionFunc = null)
        {
            // Target lookup ignores case, so "status" matches a model property "Status"; with no
            // match modelProperty is null and Expression.Bind below fails.
            var modelProperty = typeof(AssetInStatusQueryModel).GetProperty(cfFieldName, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);

            // Expression.Property throws if T has no property of this name.
            var sourceProperty = Expression.Property(sourceParam, cfFieldName);
            // The optional callback gets the parameter, the source member access and the name, and
            // may return any replacement expression; its type must be assignable to the model
            // property or Bind throws.
            var sourceExpression = cfFieldValueExpressionFunc != null ? cfFieldValueExpressionFunc(sourceParam, sourceProperty, cfFieldName) : sourceProperty;

            return Expression.Bind(modelProperty, sourceExpression);
        }
    }
}
