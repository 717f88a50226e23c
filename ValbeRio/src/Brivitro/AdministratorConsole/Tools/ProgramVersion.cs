using System;
using System.Reflection;

namespace Brivitro.AdministratorConsole.Tools
{
    public static class ProgramVersion
    {
        /// <summary>
        /// Version, Update and Build are the first three parts of the executing assembly's version,
        /// read once when the class is first used.
        /// </summary>
        public static readonly int Version = Assembly.GetExecutingAssembly().GetName().Version.Major;
        public static readonly int Update = Assembly.GetExecutingAssembly().GetName().Version.Minor;
        public static readonly int Build = Assembly.GetExecutingAssembly().GetName().Version.Build;
        public static readonly string ExtraVersionString = "";

        public static string VersionWithBuild
        {
            get { return string.Format("{0}.{1}.{2}{3}", Version, Update, Build, ExtraVersionString); }
        }

        public static string Copyright
        {
            get
            {
                var assembly = Assembly.GetEntryAssembly();
                if (assembly != null)
                {
                    var attributes = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                    if (attributes != null && attributes.Length > 0)
                    {
                        return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
                    }
                }
                return string.Empty;
            }
        }
    }
}
