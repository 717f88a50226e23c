/*
 * Finds a dbt project's build output directory by reading target-path from dbt_project.yml in the
 * given project folder, then checks that this directory and its manifest.json exist. The lookup
 * runs on the first read of TargetPath and its result is cached. HasCatalog and
 * CatalogWarningMessage are set only as a side effect of that lookup, so read them after
 * TargetPath. Every failure except a missing catalog.json is thrown as a DBTException.
 */
using System.IO;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;

namespace Brivitro.DBTConnector.Helpers
{
    public class FilesFinder
    {
        public const string YamlProjectFileName = "dbt_project.yml";
        public const string ManifestFileName = "manifest.json";
        public const string CatalogFileName = "catalog.json";
        private readonly string dbtPackagePath;
        private string targetPath;
        public string TargetPath
        {
            get
            {
                // A failed lookup throws before this assignment, so the field stays null and the
                // next read tries again.
                if (targetPath == null)
                {
                    targetPath = GetTargetPath(dbtPackagePath);
                }
                return targetPath;
            }
        }
        public string CatalogWarningMessage
        {
            get;
            private set;
        }
        public bool HasCatalog
        {
            get;
            private set;
        } = true;

        public FilesFinder(string dbtPackagePath)
        {
            this.dbtPackagePath = dbtPackagePath;
        }

        private string GetTargetPath(string path)
        {
            ValidatePath(path);
            // The hyphenated convention maps the TargetPath property to the YAML key target-path,
            // and all other keys in the file are ignored.
            IDeserializer deserializer = new DeserializerBuilder().WithNamingConvention(HyphenatedNamingConvention.Instance)
                .IgnoreUnmatchedProperties()
                .Build();
            DBTProject dBTProject = deserializer.Deserialize<DBTProject>(File.ReadAllText(Path.Combine(path, "dbt_project.yml")));
            if (string.IsNullOrEmpty(dBTProject.TargetPath))
            {
                throw new DBTException("Could not find definition of target-path in dbt_project.yml");
            }
            // A relative setting is resolved against the project folder: for example, /proj with
            // target gives /proj/target. Path.Combine returns an absolute setting unchanged.
            string text = Path.Combine(path, dBTProject.TargetPath);
            ValidateTargetPath(text);
            return text;
        }

        private void ValidatePath(string path)
        {
            if (!Directory.Exists(path))
            {
                throw new DBTException("Directory does not exist: " + path);
            }
            if (!File.Exists(Path.Combine(path, "dbt_project.yml")))
            {
                throw new DBTException("Could not find file dbt_project.yml in this directory");
            }
        }

        private void ValidateTargetPath(string targetPath)
        {
            if (!Directory.Exists(targetPath))
            {
                throw new DBTException("Directory does not exist: " + targetPath);
            }
            if (!File.Exists(Path.Combine(targetPath, "manifest.json")))
            {
                throw new DBTException("Could not find manifest.json in directory: " + targetPath);
            }
            // A missing catalog is only recorded as a warning, so the lookup still succeeds.
            if (!File.Exists(Path.Combine(targetPath, "catalog.json")))
            {
                HasCatalog = false;
                CatalogWarningMessage = "Could not find catalog.json in directory: " + targetPath + ".";
            }
        }
    }
}
