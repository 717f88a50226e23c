using System;
using System.IO;

namespace Brivitro.SQLServerExpressInstaller.Data
{
    /// <summary>Defaults of a SQL Server Express installation.</summary>
    public static class InstallationData
    {
        /// <summary>Where SQL Server puts its instances by default: Program Files\Microsoft SQL Server.</summary>
        public static string GetDefaultInstallationPath()
        {
            var programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            if (string.IsNullOrEmpty(programFiles))
            {
                programFiles = Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
            }
            return Path.Combine(programFiles, "Microsoft SQL Server");
        }
    }
}
