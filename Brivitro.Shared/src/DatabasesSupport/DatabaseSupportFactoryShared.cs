using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport
{
    /// <summary>
    /// Gives the support descriptor of a data source type and maps the type keys stored in the
    /// repository (TypeValue, e.g. "SQLSERVER") back to the enum. The descriptors are the
    /// non-abstract IDatabaseSupportShared classes of this assembly, created once.
    /// </summary>
    public static class DatabaseSupportFactoryShared
    {
        private static readonly Lazy<Supports> supports = new Lazy<Supports>(CreateSupports);

        /// <summary>
        /// A null or unsupported type gives null when returnNullIfNotSupported is true (the
        /// default) and throws NotSupportedException when it is false.
        /// </summary>
        public static IDatabaseSupportShared GetDatabaseSupport(SharedDatabaseTypeEnum.DatabaseType? databaseType, bool returnNullIfNotSupported = true)
        {
            if (databaseType.HasValue && supports.Value.ByType.TryGetValue(databaseType.Value, out var support))
            {
                return support;
            }

            if (returnNullIfNotSupported)
            {
                return null;
            }

            throw new NotSupportedException($"Database type '{databaseType?.ToString() ?? "null"}' is not supported.");
        }

        /// <summary>
        /// Matches the stored type key ignoring case and surrounding spaces; an unknown or blank key
        /// gives null.
        /// </summary>
        public static SharedDatabaseTypeEnum.DatabaseType? GetDatabaseType(string typeValue)
        {
            if (string.IsNullOrWhiteSpace(typeValue))
            {
                return null;
            }

            return supports.Value.ByTypeValue.TryGetValue(typeValue.Trim(), out var databaseType) ? databaseType : null;
        }

        /// <summary>
        /// True when the stored type key names a supported data source.
        /// </summary>
        public static bool CheckIfTypeIsSupported(string typeValue)
        {
            return GetDatabaseType(typeValue).HasValue;
        }

        private static Supports CreateSupports()
        {
            var result = new Supports();
            var supportTypes = typeof(DatabaseSupportFactoryShared).Assembly.GetTypes()
                .Where(x => x.IsClass && !x.IsAbstract && typeof(IDatabaseSupportShared).IsAssignableFrom(x)
                            && x.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                .OrderBy(x => x.FullName, StringComparer.Ordinal);

            foreach (var supportType in supportTypes)
            {
                var support = (IDatabaseSupportShared)Activator.CreateInstance(supportType, true);
                if (result.ByType.ContainsKey(support.SupportedDatabaseType))
                {
                    throw new InvalidOperationException($"Two support classes for {support.SupportedDatabaseType}: {result.ByType[support.SupportedDatabaseType].GetType().Name} and {supportType.Name}.");
                }

                result.ByType.Add(support.SupportedDatabaseType, support);

                // Of two descriptors with the same type key (ignoring case), the first one wins.
                if (support.TypeValue != null && !result.ByTypeValue.ContainsKey(support.TypeValue))
                {
                    result.ByTypeValue.Add(support.TypeValue, support.SupportedDatabaseType);
                }
            }

            return result;
        }

        /// <summary>
        /// The descriptors by type, and the types by stored type key (ignoring case).
        /// </summary>
        private sealed class Supports
        {
            public Dictionary<SharedDatabaseTypeEnum.DatabaseType, IDatabaseSupportShared> ByType { get; } =
                new Dictionary<SharedDatabaseTypeEnum.DatabaseType, IDatabaseSupportShared>();

            public Dictionary<string, SharedDatabaseTypeEnum.DatabaseType> ByTypeValue { get; } =
                new Dictionary<string, SharedDatabaseTypeEnum.DatabaseType>(StringComparer.OrdinalIgnoreCase);
        }
    }
}
