/*
 * Finds the newest versioned settings file that still parses and copies its values into the
 * current version's file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Brivitro.ConfigurationFileHelperLibrary
{
    public class PreviousConfigurationHelper
    {
        static int majorVersion = Assembly.GetExecutingAssembly().GetName().Version.Major;

        public static bool LoadLastVersionConfiguration() { 
            var version = GetNewestConfigurationVersion();
            if (version == null)
                return false;
            // The older file is read in full but rewritten with saveLicenseInformation false, so
            // session and license data are not carried over; true is returned even if that write
            // fails.
            ConfigurationFileHelper.CreateConfFile(new LoginInfo(ConfigurationFileHelper.GetConfPath(version),false),false);
            return true;
        }

        public static int? GetNewestConfigurationVersion()
        {
            // Starts at the current major version and stops at 4; the first file that parses and
            // has an info/brivitro element wins, and parse failures are skipped.
            for (int version = majorVersion; version >= 4; version--)
            {
                // With major version 7, the paths for Brivitro 7, 6, 5 and 4 are tried in turn;
                // the unversioned folder is never checked.
                string pathToConfiguration = ConfigurationFileHelper.GetConfPath(version);
                if (File.Exists(pathToConfiguration))
                {
                    try
                    {
                        if (XDocument.Load(pathToConfiguration).Elements("info").Elements("brivitro").Any())
                            return version;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return null;
        }
    }
}
