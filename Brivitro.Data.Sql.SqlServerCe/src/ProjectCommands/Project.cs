/*
 * Copies the bundled sample project from the ProjectFiles folder beside the entry assembly to
 * filename, overwriting any existing file.
 */
using System.IO;
using System.Reflection;

namespace Brivitro.Data.Sql.SqlServerCe.ProjectCommands
{
    public class Project
	{
		public const string CustomException = "CUSTOM_EXCEPTION";
		public static void SaveSampleProjectFile(string filename)
		{
			// The path is resolved from the entry assembly's location; when no file exists there,
			// the throw below tags the exception's Data with CUSTOM_EXCEPTION set to true.
			string sampleProjectPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "ProjectFiles", "BrivitroSampleProject.brivitro");
			// check if sample project file exists
			if (!File.Exists(sampleProjectPath))
				throw new FileNotFoundException($"Repository template could not be found:{System.Environment.NewLine}{sampleProjectPath}", sampleProjectPath)
				{ Data = { { CustomException, true } } };
			File.Copy(sampleProjectPath, filename, true);
		}
    }
}
