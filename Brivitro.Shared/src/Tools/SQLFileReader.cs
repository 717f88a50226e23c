/*
 * Reads text files embedded as manifest resources, whose resource name is the assembly's simple
 * name, a dot, then the given path. The shared variant reads from this assembly under the SqlFiles
 * prefix.
 */
using System;
using System.IO;
using System.Reflection;

namespace Brivitro.Shared.Tools
{
    public static class SQLFileReader
    {
        public static string GetSqlFileContent(Assembly assembly, string fileNameInAssembly)
        {
            string content = string.Empty;
            try
            {
                using (StreamReader sr = new StreamReader(
                    assembly.GetManifestResourceStream(
                        assembly.GetName().Name + "." + fileNameInAssembly)))
                {
                    content = sr.ReadToEnd();
                }
            }
            catch
            {
                // Every failure is replaced by a plain Exception without the original as inner
                // exception. This includes a missing resource, where GetManifestResourceStream
                // returns null and the StreamReader constructor throws.
                throw new Exception("File does not exist.");
            }
            return content;
        }

        public static string GetSharedSqlFileContent(string fileNameInAssembly)
        {
            string SqlFilesPath = "SqlFiles.";

            // For example, "Query.sql" resolves to the resource "<assembly
            // name>.SqlFiles.Query.sql".
            return GetSqlFileContent(typeof(SQLFileReader).Assembly, SqlFilesPath + fileNameInAssembly);
        }
    }
}
