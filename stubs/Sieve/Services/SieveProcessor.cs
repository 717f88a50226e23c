// Stands in for the Sieve package (not served here): applies a SieveModel's filters, sorts and paging to an
// IQueryable as expression trees, so that EF Core turns them into SQL.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Microsoft.Extensions.Options;
using Sieve.Attributes;
using Sieve.Exceptions;
using Sieve.Extensions;
using Sieve.Models;

namespace Sieve.Services
{
    /// <summary>
    /// Holds filter methods found by name: <c>IQueryable&lt;T&gt; Name(IQueryable&lt;T&gt; source, string op, string[] values)</c>,
    /// optionally with a last <c>object[]</c> parameter receiving the data for custom methods.
    /// </summary>
    public interface ISieveCustomFilterMethods
    {
    }

    /// <summary>
    /// Holds sort methods found by name: <c>IQueryable&lt;T&gt; Name(IQueryable&lt;T&gt; source, bool useThenBy, bool desc)</c>,
    /// optionally with a last <c>object[]</c> parameter. Generic methods serve every type meeting their constraint;
    /// a method for the exact type wins.
    /// </summary>
    public interface ISieveCustomSortMethods
    {
    }

    public interface ISieveProcessor
    {
        IQueryable<TEntity> Apply<TEntity>(SieveModel model, IQueryable<TEntity> source, object[] dataForCustomMethods = null,
            bool applyFiltering = true, bool applySorting = true, bool applyPagination = true);
    }

    public class SieveProcessor : ISieveProcessor
    {
        private static readonly MethodInfo ToUpperMethod = typeof(string).GetMethod(nameof(string.ToUpper), Type.EmptyTypes);
        private static readonly MethodInfo ContainsMethod = typeof(string).GetMethod(nameof(string.Contains), new[] { typeof(string) });
        private static readonly MethodInfo StartsWithMethod = typeof(string).GetMethod(nameof(string.StartsWith), new[] { typeof(string) });
        private static readonly MethodInfo EndsWithMethod = typeof(string).GetMethod(nameof(string.EndsWith), new[] { typeof(string) });
        private static readonly MethodInfo CompareMethod = typeof(string).GetMethod(nameof(string.Compare), new[] { typeof(string), typeof(string) });

        private readonly SieveOptions _options;
        private readonly ISieveCustomSortMethods _customSortMethods;
        private readonly ISieveCustomFilterMethods _customFilterMethods;
        private SievePropertyMapper _mapper;

        public SieveProcessor(IOptions<SieveOptions> options)
            : this(options, null, null)
        {
        }

        public SieveProcessor(IOptions<SieveOptions> options, ISieveCustomSortMethods customSortMethods,
            ISieveCustomFilterMethods customFilterMethods)
        {
            _options = options?.Value ?? new SieveOptions();
            _customSortMethods = customSortMethods;
            _customFilterMethods = customFilterMethods;
        }

        private SievePropertyMapper Mapper => _mapper ??= MapProperties(new SievePropertyMapper());

        private StringComparison NameComparison => _options.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;

        /// <summary>Filters, then sorts, then pages; a null model leaves the source as it is.</summary>
        public IQueryable<TEntity> Apply<TEntity>(SieveModel model, IQueryable<TEntity> source, object[] dataForCustomMethods = null,
            bool applyFiltering = true, bool applySorting = true, bool applyPagination = true)
        {
            if (model == null)
            {
                return source;
            }

            // Nothing is caught here, so a custom filter or sort method that throws reaches the
            // caller even with ThrowExceptions off. The Sieve package instead returns the query as
            // far as it got when ThrowExceptions is off. When it is on, the package wraps any
            // non-Sieve exception in a SieveException.
            IQueryable<TEntity> result = source;
            if (applyFiltering)
            {
                result = ApplyFiltering(model, result, dataForCustomMethods);
            }

            if (applySorting)
            {
                result = ApplySorting(model, result, dataForCustomMethods);
            }

            return applyPagination ? ApplyPagination(model, result) : result;
        }

        /// <summary>Where a subclass adds its mappings; called once, on first use.</summary>
        protected virtual SievePropertyMapper MapProperties(SievePropertyMapper mapper)
        {
            return mapper;
        }

        private IQueryable<TEntity> ApplyFiltering<TEntity>(SieveModel model, IQueryable<TEntity> result, object[] data)
        {
            List<FilterTerm> terms = model.GetFiltersParsed();
            if (terms == null)
            {
                return result;
            }

            ParameterExpression parameter = Expression.Parameter(typeof(TEntity), "e");
            foreach (FilterTerm term in terms)
            {
                // Mapped names of one term are joined by OR; a custom method narrows the query on its own.
                Expression anyName = null;
                foreach (string name in term.Names)
                {
                    string[] path = FindPath(typeof(TEntity), name, forSorting: false);
                    if (path != null)
                    {
                        Expression condition = BuildCondition(parameter, path, term);
                        if (condition != null)
                        {
                            anyName = anyName == null ? condition : Expression.OrElse(anyName, condition);
                        }

                        continue;
                    }

                    MethodInfo method = FindCustomMethod<TEntity>(_customFilterMethods, name, typeof(string), typeof(string[]));
                    if (method != null)
                    {
                        result = Invoke(method, _customFilterMethods, result, term.Operator, term.Values, data);
                    }
                    else
                    {
                        NotFound<TEntity>(name, "filter");
                    }
                }

                if (anyName != null)
                {
                    result = result.Where(Expression.Lambda<Func<TEntity, bool>>(anyName, parameter));
                }
            }

            return result;
        }

        private IQueryable<TEntity> ApplySorting<TEntity>(SieveModel model, IQueryable<TEntity> result, object[] data)
        {
            List<SortTerm> terms = model.GetSortsParsed();
            if (terms == null)
            {
                return result;
            }

            bool useThenBy = false;
            foreach (SortTerm term in terms)
            {
                string[] path = FindPath(typeof(TEntity), term.Name, forSorting: true);
                if (path != null)
                {
                    result = result.OrderByDynamic(string.Join(".", path), term.Descending, useThenBy);
                    useThenBy = true;
                    continue;
                }

                MethodInfo method = FindCustomMethod<TEntity>(_customSortMethods, term.Name, typeof(bool), typeof(bool));
                if (method != null)
                {
                    result = Invoke(method, _customSortMethods, result, useThenBy, term.Descending, data);
                    useThenBy = true;
                }
                else
                {
                    NotFound<TEntity>(term.Name, "sort");
                }
            }

            return result;
        }

        private IQueryable<TEntity> ApplyPagination<TEntity>(SieveModel model, IQueryable<TEntity> result)
        {
            // A page of zero or less counts as page 1 here, and a page size of zero or less falls
            // back to DefaultPageSize. The Sieve package uses a given PageSize as it stands, so a
            // PageSize of 0 there turns paging off.
            int page = model.Page is > 0 ? model.Page.Value : 1;
            int pageSize = model.PageSize is > 0 ? model.PageSize.Value : _options.DefaultPageSize;
            // Here MaxPageSize caps the size before Skip is worked out. For page 2 with PageSize
            // 100 and MaxPageSize 50, this skips 50 rows, while the Sieve package skips 100 and
            // caps only the Take. A size still at zero or less also becomes MaxPageSize here,
            // where the package would not page at all.
            if (_options.MaxPageSize > 0 && (pageSize <= 0 || pageSize > _options.MaxPageSize))
            {
                pageSize = _options.MaxPageSize;
            }

            return pageSize > 0 ? result.Skip((page - 1) * pageSize).Take(pageSize) : result;
        }

        /// <summary>The member path under the name: mapped first, then a property marked with [Sieve].</summary>
        private string[] FindPath(Type entityType, string name, bool forSorting)
        {
            string[] path = Mapper.FindPath(entityType, name, forSorting, NameComparison);
            if (path != null)
            {
                return path;
            }

            PropertyInfo property = entityType.GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(candidate =>
                candidate.GetCustomAttribute<SieveAttribute>(inherit: true) is { } attribute
                && (forSorting ? attribute.CanSort : attribute.CanFilter)
                && string.Equals(attribute.Name ?? candidate.Name, name, NameComparison));
            return property == null ? null : new[] { property.Name };
        }

        /// <summary>The term on one member: any of the values matches (none of them when negated).</summary>
        private Expression BuildCondition(ParameterExpression parameter, string[] path, FilterTerm term)
        {
            Expression member = parameter;
            foreach (string name in path)
            {
                member = Expression.PropertyOrField(member, name);
            }

            Expression anyValue = null;
            foreach (string value in term.Values)
            {
                Expression comparison;
                try
                {
                    comparison = Compare(member, term, value);
                }
                catch (Exception exception) when (exception is not SieveException)
                {
                    if (_options.ThrowExceptions)
                    {
                        throw new SieveException($"Filter {string.Join("|", term.Names)}{term.Operator}{value} can't be applied to {member.Type.Name} {string.Join(".", path)}: {exception.Message}", exception);
                    }

                    continue;
                }

                anyValue = anyValue == null ? comparison : Expression.OrElse(anyValue, comparison);
            }

            if (anyValue == null || !term.OperatorIsNegated)
            {
                return anyValue;
            }

            bool canBeNull = !member.Type.IsValueType || Nullable.GetUnderlyingType(member.Type) != null;
            return term.ParsedOperator == FilterOperator.Equals && canBeNull && _options.IgnoreNullsOnNotEqual
                ? Expression.AndAlso(Expression.NotEqual(member, Expression.Constant(null, member.Type)), Expression.Not(anyValue))
                : Expression.Not(anyValue);
        }

        private static Expression Compare(Expression member, FilterTerm term, string value)
        {
            Type type = member.Type;
            Type underlying = Nullable.GetUnderlyingType(type) ?? type;
            bool canBeNull = !type.IsValueType || underlying != type;
            FilterOperator op = term.ParsedOperator;
            if (canBeNull && op == FilterOperator.Equals && value == "null")
            {
                return Expression.Equal(member, Expression.Constant(null, type));
            }

            bool textOperator = op is FilterOperator.Contains or FilterOperator.StartsWith or FilterOperator.EndsWith;
            if (type == typeof(string) || textOperator)
            {
                // Non-text members are searched through their text form.
                Expression text = type == typeof(string)
                    ? member
                    : Expression.Call(underlying != type ? Expression.Property(member, "Value") : member, nameof(ToString), Type.EmptyTypes);
                if (term.OperatorIsCaseInsensitive)
                {
                    text = Expression.Call(text, ToUpperMethod);
                    value = value.ToUpperInvariant();
                }

                Expression constant = Parameterised(value, typeof(string));
                Expression comparison = op switch
                {
                    FilterOperator.Equals => Expression.Equal(text, constant),
                    FilterOperator.Contains => Expression.Call(text, ContainsMethod, constant),
                    FilterOperator.StartsWith => Expression.Call(text, StartsWithMethod, constant),
                    FilterOperator.EndsWith => Expression.Call(text, EndsWithMethod, constant),
                    _ => Ordering(Expression.Call(CompareMethod, text, constant), Expression.Constant(0), op)
                };

                // A null member is read through a call only when case-insensitive or searched.
                return canBeNull && (term.OperatorIsCaseInsensitive || textOperator)
                    ? Expression.AndAlso(Expression.NotEqual(member, Expression.Constant(null, type)), comparison)
                    : comparison;
            }

            object parsed = TypeDescriptor.GetConverter(underlying).ConvertFromInvariantString(value);
            Expression left = member;
            Expression right = Parameterised(parsed, type);
            if (underlying.IsEnum && op != FilterOperator.Equals)
            {
                // Enums are ordered by their numbers.
                Type number = Enum.GetUnderlyingType(underlying);
                number = underlying != type ? typeof(Nullable<>).MakeGenericType(number) : number;
                left = Expression.Convert(left, number);
                right = Expression.Convert(right, number);
            }

            return op == FilterOperator.Equals ? Expression.Equal(left, right) : Ordering(left, right, op);
        }

        private static Expression Ordering(Expression left, Expression right, FilterOperator op)
        {
            return op switch
            {
                FilterOperator.GreaterThan => Expression.GreaterThan(left, right),
                FilterOperator.LessThan => Expression.LessThan(left, right),
                FilterOperator.GreaterThanOrEqualTo => Expression.GreaterThanOrEqual(left, right),
                _ => Expression.LessThanOrEqual(left, right)
            };
        }

        /// <summary>The value read from a closure-like holder, so that EF Core sends it as an SQL parameter.</summary>
        private static Expression Parameterised(object value, Type type)
        {
            object holder = Activator.CreateInstance(typeof(ValueHolder<>).MakeGenericType(type));
            FieldInfo field = holder.GetType().GetField(nameof(ValueHolder<object>.Value));
            field.SetValue(holder, value);
            return Expression.Field(Expression.Constant(holder), field);
        }

        /// <summary>
        /// The public method of that name taking (IQueryable&lt;TEntity&gt;, then the given types[, object[]]):
        /// one for the exact entity type first, else a generic one whose constraint the entity meets.
        /// </summary>
        private MethodInfo FindCustomMethod<TEntity>(object methods, string name, params Type[] parameterTypes)
        {
            if (methods == null)
            {
                return null;
            }

            MethodInfo generic = null;
            foreach (MethodInfo method in methods.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!string.Equals(method.Name, name, NameComparison))
                {
                    continue;
                }

                MethodInfo candidate = method;
                if (method.IsGenericMethodDefinition)
                {
                    if (method.GetGenericArguments().Length != 1)
                    {
                        continue;
                    }

                    try
                    {
                        candidate = method.MakeGenericMethod(typeof(TEntity));
                    }
                    catch (ArgumentException)
                    {
                        continue; // the entity does not meet the method's constraint
                    }
                }

                ParameterInfo[] parameters = candidate.GetParameters();
                bool withData = parameters.Length == parameterTypes.Length + 2 && parameters[^1].ParameterType == typeof(object[]);
                if ((parameters.Length != parameterTypes.Length + 1 && !withData)
                    || parameters[0].ParameterType != typeof(IQueryable<TEntity>)
                    || !typeof(IQueryable<TEntity>).IsAssignableFrom(candidate.ReturnType)
                    || parameterTypes.Where((parameterType, index) => parameters[index + 1].ParameterType != parameterType).Any())
                {
                    continue;
                }

                if (!method.IsGenericMethodDefinition)
                {
                    return candidate;
                }

                generic ??= candidate;
            }

            return generic;
        }

        private static IQueryable<TEntity> Invoke<TEntity>(MethodInfo method, object target, IQueryable<TEntity> source,
            object first, object second, object[] data)
        {
            object[] arguments = method.GetParameters().Length == 4
                ? new object[] { source, first, second, data }
                : new object[] { source, first, second };
            try
            {
                return (IQueryable<TEntity>)method.Invoke(target, arguments);
            }
            catch (TargetInvocationException exception) when (exception.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                throw;
            }
        }

        private void NotFound<TEntity>(string name, string use)
        {
            if (_options.ThrowExceptions)
            {
                throw new SieveMethodNotFoundException(name,
                    $"{name} is neither a property of {typeof(TEntity).Name} mapped to {use} nor a custom {use} method.");
            }
        }

        private sealed class ValueHolder<T>
        {
            public T Value;
        }
    }
}
