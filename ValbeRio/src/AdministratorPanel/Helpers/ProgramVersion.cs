using System;
using System.Reflection;
using System.Windows.Forms;

namespace AdministratorPanel.Helpers
{

    public static class ProgramVersion
    {
        public static string VersionWithBuild
        {
            get
            {
               // Joins the version, update and build settings with dots, so 3, 1 and 42 give
               // "3.1.42". The beta properties append " beta 2" for display or "_beta2" for URLs.
               return String.Format("{0}.{1}.{2}", Brivitro.Properties.Settings.Default.version,
                    Brivitro.Properties.Settings.Default.update,
                    Brivitro.Properties.Settings.Default.build);
            }
        }
        public static string BetaVersionWithBuild
        {
            get
            {
                return String.Format("{0} beta 2", VersionWithBuild);
            }
        }

        public static string BetaVersionWithBuildForUrl
        {
            get
            {
                return String.Format("{0}_beta2", VersionWithBuild);
            }
        }

        public static string Copyright
        {
            get
            {
                if (Assembly.GetEntryAssembly() != null)
                {
                    object[] assemblys = Assembly.GetEntryAssembly().GetCustomAttributes(typeof (AssemblyCopyrightAttribute), false);
                    if (assemblys != null && assemblys.Length > 0)
                    {
                        return ((AssemblyCopyrightAttribute) assemblys[0]).Copyright;
                    }
                }

                return String.Empty;
            }
        }
    }
}
