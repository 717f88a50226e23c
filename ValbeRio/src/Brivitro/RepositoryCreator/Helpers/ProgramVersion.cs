using System;
using System.Reflection;

namespace Brivitro.RepositoryCreator.Helpers
{
    public static class ProgramVersion
    {
        /// <summary>
        /// The major, minor and build parts of the executing assembly's version: the repository
        /// version this program creates and upgrades to.
        /// </summary>
        public static readonly int Version = Assembly.GetExecutingAssembly().GetName().Version.Major;
        public static readonly int Update = Assembly.GetExecutingAssembly().GetName().Version.Minor;
        public static readonly int Build = Assembly.GetExecutingAssembly().GetName().Version.Build;

        public static string VersionWithBuild
        {
            get { return string.Format("{0}.{1}.{2}", Version, Update, Build); }
        }
    }
}
