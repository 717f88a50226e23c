using System;
using System.Reflection;

namespace Brivitro.AdministratorConsole.Helpers
{
    public static class ProgramVersion
    {
        public static readonly int Version = Assembly.GetExecutingAssembly().GetName().Version.Major;
        public static readonly int Update = Assembly.GetExecutingAssembly().GetName().Version.Minor;
        public static readonly int Build = Assembly.GetExecutingAssembly().GetName().Version.Build;

        public static string VersionWithBuild
        { 
            get 
            { 
                // Gives major.minor.build, for example 3.2.105; the revision number is left out.
                return String.Format("{0}.{1}.{2}", Version, Update, Build); ;
            } 
        }

        public static string Copyright
        {
            get
            {
                // The entry assembly can be null when no managed executable started the process,
                // for example when hosted from unmanaged code.
                if (Assembly.GetEntryAssembly() != null)
                {
                    object[] copyrights = (Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false));
                    if (copyrights != null && copyrights.Length != 0)
                    {
                        return ((AssemblyCopyrightAttribute)copyrights[0]).Copyright;
                    }
                }
                return string.Empty;
            }
        }
    }
}
