// Stands in for the Sieve package (not served here): the fluent map of filterable and sortable properties.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Sieve.Services
{
    /// <summary>A class of one assembly that adds its mappings to the mapper.</summary>
    public interface ISieveConfiguration
    {
        void Configure(SievePropertyMapper mapper);
    }

    /// <summary>
    /// Holds, per entity type, the properties that may be filtered or sorted and the names they go
    /// by: <c>mapper.Property&lt;T&gt;(x =&gt; x.Owner.Name).CanFilter().CanSort().HasName("ownerName")</c>.
    /// </summary>
    public class SievePropertyMapper
    {
        private readonly List<SievePropertyMetadata> _properties = new List<SievePropertyMetadata>();

        public PropertyFluentApi<TEntity> Property<TEntity>(Expression<Func<TEntity, object>> expression)
        {
            string[] path = GetMemberPath(expression.Body);
            var metadata = new SievePropertyMetadata
            {
                EntityType = typeof(TEntity),
                Path = path,
                Name = string.Join(".", path)
            };
            _properties.Add(metadata);
            return new PropertyFluentApi<TEntity>(metadata);
        }

        /// <summary>Runs every <see cref="ISieveConfiguration"/> class of the assembly on this mapper.</summary>
        public SievePropertyMapper ApplyConfigurationsFromAssembly(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                types = exception.Types.Where(type => type != null).ToArray();
            }

            foreach (Type type in types.Where(type => type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters
                         && typeof(ISieveConfiguration).IsAssignableFrom(type)))
            {
                ((ISieveConfiguration)Activator.CreateInstance(type, nonPublic: true)).Configure(this);
            }

            return this;
        }

        /// <summary>
        /// The member path mapped under the name for the entity type (or a type it derives from),
        /// the later mapping winning; null when none allows the use.
        /// </summary>
        internal string[] FindPath(Type entityType, string name, bool forSorting, StringComparison comparison)
        {
            SievePropertyMetadata Find(Func<SievePropertyMetadata, bool> typeMatches) => _properties.LastOrDefault(property =>
                typeMatches(property) && string.Equals(property.Name, name, comparison)
                && (forSorting ? property.CanSort : property.CanFilter));

            return (Find(property => property.EntityType == entityType)
                    ?? Find(property => property.EntityType.IsAssignableFrom(entityType)))?.Path;
        }

        private static string[] GetMemberPath(Expression body)
        {
            while (body is UnaryExpression { NodeType: ExpressionType.Convert or ExpressionType.ConvertChecked } unary)
            {
                body = unary.Operand;
            }

            var path = new List<string>();
            while (body is MemberExpression member)
            {
                path.Insert(0, member.Member.Name);
                body = member.Expression;
            }

            if (!(body is ParameterExpression) || path.Count == 0)
            {
                throw new ArgumentException($"'{body}' is not a property path of the entity.");
            }

            return path.ToArray();
        }
    }

    public class PropertyFluentApi<TEntity>
    {
        private readonly SievePropertyMetadata _metadata;

        internal PropertyFluentApi(SievePropertyMetadata metadata)
        {
            _metadata = metadata;
        }

        public PropertyFluentApi<TEntity> CanFilter()
        {
            _metadata.CanFilter = true;
            return this;
        }

        public PropertyFluentApi<TEntity> CanSort()
        {
            _metadata.CanSort = true;
            return this;
        }

        public PropertyFluentApi<TEntity> HasName(string name)
        {
            _metadata.Name = name;
            return this;
        }
    }

    internal class SievePropertyMetadata
    {
        public Type EntityType { get; set; }

        public string[] Path { get; set; }

        public string Name { get; set; }

        public bool CanFilter { get; set; }

        public bool CanSort { get; set; }
    }
}
