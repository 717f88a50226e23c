using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Tests
{
    /// <summary>
    /// The repository's connection, with the given scripts as the commands' SQL resources, which the stand-in lacks.
    /// A script is named as its command is looked up, without the "Scripts.SqlFiles." prefix and ".sql" suffix
    /// (e.g. "Upgrade.Common.CheckIfTableExists").
    /// </summary>
    internal sealed class ScriptsConfiguration : ConfigurationDataBase
    {
        public ScriptsConfiguration(string connectionString, IDictionary<string, string> scripts)
        {
            ConnectionString = connectionString;
            CommandsTimeout = 30;
            Assembly = new ScriptsAssembly(scripts);
        }

        private sealed class ScriptsAssembly : Assembly
        {
            private const string Prefix = "Scripts.SqlFiles.", Suffix = ".sql";

            private readonly IDictionary<string, string> scripts;

            public ScriptsAssembly(IDictionary<string, string> scripts)
            {
                this.scripts = scripts;
            }

            public override AssemblyName GetName() => new AssemblyName("Scripts");

            public override AssemblyName GetName(bool copiedName) => GetName();

            public override Stream GetManifestResourceStream(string name) =>
                scripts.TryGetValue(name.Substring(Prefix.Length, name.Length - Prefix.Length - Suffix.Length), out string script)
                    ? new MemoryStream(Encoding.UTF8.GetBytes(script))
                    : null;
        }
    }
}
