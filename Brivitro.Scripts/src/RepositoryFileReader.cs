using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Brivitro.Scripts
{
    /// <summary>Reads the repository scripts embedded in this assembly.</summary>
    public static class RepositoryFileReader
    {
        private const string CreateRepositoryPrefix = "Brivitro.Scripts.Scripts.CreateRepository.";

        /// <summary>The scripts that create a repository's objects in an empty database, in the order they run (by name).</summary>
        public static List<string> GetCreateRepositoryResourceScripts()
        {
            var assembly = typeof(RepositoryFileReader).Assembly;
            return assembly.GetManifestResourceNames()
                .Where(n => n.StartsWith(CreateRepositoryPrefix, StringComparison.Ordinal) && n.EndsWith(".sql", StringComparison.OrdinalIgnoreCase))
                .OrderBy(n => n, StringComparer.Ordinal)
                .Select(n => Read(assembly, n))
                .ToList();
        }

        private static string Read(Assembly assembly, string name)
        {
            using (var stream = assembly.GetManifestResourceStream(name))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
