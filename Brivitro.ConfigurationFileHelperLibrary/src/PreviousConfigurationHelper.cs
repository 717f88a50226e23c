using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Brivitro.ConfigurationFileHelperLibrary
{
    public class PreviousConfigurationHelper
    {
        private static readonly int majorVersion = Assembly.GetExecutingAssembly().GetName().Version.Major;

        /// <summary>
        /// Finds the newest older configuration file that holds an brivitro section and writes its
        /// settings as the current configuration. Returns false when no such file exists.
        /// </summary>
        public static bool LoadLastVersionConfiguration()
        {
            var newestVersion = GetNewestConfigurationVersion();
            if (!newestVersion.HasValue)
            {
                return false;
            }
            // Passing false forces a real read from that version's file.
            var previousLoginInfo = new LoginInfo(ConfigurationFileHelper.GetConfPath(newestVersion), false);
            UpdateDefaultTimeoutValuesInVersion24(newestVersion, previousLoginInfo);

            ConfigurationFileHelper.CreateConfFile(previousLoginInfo, false);
            return true;
        }

        /// <summary>
        /// User wants to modify default timeout values of commands to 420s.
        /// If they are updating to 24 we have to update default timeout to 420s if they are unchanged (still 120s).
        /// </summary>
        private static void UpdateDefaultTimeoutValuesInVersion24(int? newestVersion, LoginInfo previousLoginInfo)
        {
            if (majorVersion != 24 || newestVersion >= 24 || previousLoginInfo == null )
            {
                return;
            }
            if (previousLoginInfo.ConnectionTimeout == 120)
            {
                previousLoginInfo.ConnectionTimeout = 420;
            }
            if (previousLoginInfo.RepositoryTimeout == 120)
            {
                previousLoginInfo.RepositoryTimeout = 420;
            }
        }

        /// <summary>
        /// Searches downward from the running major version to 4 and stops at the first file whose
        /// root info element has an brivitro child. An unreadable or malformed file is skipped and
        /// the search goes on to the next lower version.
        /// </summary>
        public static int? GetNewestConfigurationVersion()
        {
            for (int configurationVersion = majorVersion; configurationVersion >= 4; configurationVersion--)
            {
                var configurationFilePath = ConfigurationFileHelper.GetConfPath(configurationVersion);
                if (File.Exists(configurationFilePath))
                {
                    try
                    {
                        var xDocument = XDocument.Load(configurationFilePath);
                        if (xDocument.Elements("info").Elements("brivitro").Any())
                        {
                            return configurationVersion;
                        }
                    }
                    catch (Exception)
                    { }
                }
            }
            return null;
        }
    }
}
