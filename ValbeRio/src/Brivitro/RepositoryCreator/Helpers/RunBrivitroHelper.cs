using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Brivitro.RepositoryCreator.Helpers
{
    /// <summary>
    /// Starts the main application after the wizard finishes ("Run Brivitro" on the completion page).
    /// </summary>
    public static class RunBrivitroHelper
    {
        public const string BRIVITRO_EXE = "Brivitro.exe";

        /// <summary>
        /// Starts Brivitro.exe from the folder this program runs from. Throws when it is not there,
        /// and the caller shows the error.
        /// </summary>
        public static void RunBrivitro()
        {
            string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string path = Path.Combine(folder, BRIVITRO_EXE);
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Brivitro is not installed beside the Repository Creator.", path);
            }
            Process.Start(new ProcessStartInfo(path) { WorkingDirectory = folder });
        }
    }
}
