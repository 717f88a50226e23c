using System.Reflection;
using System.Text;

namespace AdministratorPanel.Helpers
{
    public class ProgramVersionHelper
    {
        private static string versionDescriptive;

        public static string VersionDescriptive
        {
            get
            {
                // The settings are read only on the first access, but an empty result is rebuilt
                // on every read because IsNullOrEmpty treats it like null.
                if (string.IsNullOrEmpty(versionDescriptive))
                    versionDescriptive = GetVersionDescriptive();
                return versionDescriptive;
            }
        }

        public static string Copyright
        {
            get
            {
                // GetEntryAssembly can return null, in which case the empty string is returned.
                if (Assembly.GetEntryAssembly() != null)
                {
                    object[] customAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                    if (customAttributes != null && customAttributes.Length > 0)
                    {
                        return ((AssemblyCopyrightAttribute)customAttributes[0]).Copyright;
                    }
                }
                return string.Empty;
            }
        }

        private static string GetVersionDescriptive()
        {
            // For example, version 2, update 1 and build 7 give "2.1.7".
            return new StringBuilder()
                .Append(Brivitro.Properties.Settings.Default.version)
                .Append(".")
                .Append(Brivitro.Properties.Settings.Default.update)
                .Append(".")
                .Append(Brivitro.Properties.Settings.Default.build)
                .ToString();
        }
    }
}
