/*
 * Reads and rewrites the configuration files of the installed API and UI, and saves the
 * installer's own user-scoped settings to a JSON file. Every path is built from
 * PathInstallationTool.GetAppsFolderPath(). The API and UI paths also use the release folders held
 * in Settings.Default, so those settings must be set or restored before the config methods run.
 * JSON is changed in two ways: SetApiConfig patches one key by regex and keeps the rest of the
 * text, while MergeApiConfig parses, merges and rewrites the whole file. UI config lives in meta
 * tags of the HTML page and is read and replaced by regex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Brivitro.Web.Installer.Properties;
using Brivitro.Web.Installer.Tools;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;

namespace Brivitro.Web.Installer.Services
{
    using Settings = Brivitro.Web.Installer.Properties.Settings;
    public static class ConfigFilesManager
    {
        public const string API_URL_CONFIG = "apiUrl";
        public const string CRASH_REPORTING_CONFIG = "backgroundCrashReporting";
        /// <summary>
        /// File names joined onto the release folders in GetApiConfigPath and GetUiConfigPath.
        /// </summary>
        public const string API_CONFIG_FILE_NAME = "appsettings.json";
        public const string UI_CONFIG_FILE_NAME = "index.html";
        public const string API_CONFIG_CONNECTION_STRING_KEY = "ConnectionString";

        /// <summary>
        /// Rewrites every occurrence of "key": "..." in place, matching the key case-insensitively
        /// and needing exactly one space after the colon. Only string values on a single line
        /// match, and with no match the text stays unchanged. Backslashes are escaped before quotes
        /// so the added backslashes aren't doubled: the value C:\a"b becomes "key": "C:\\a\"b".
        /// </summary>
        private static void SetJsonKey(ref string json, string key, string value)
        {
            string jsonKeyPattern = @"""" + key + @""": ""([^\r\n]*)""";
            var regexOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline;
            var escapedValue = value.Replace(@"\", @"\\").Replace(@"""", @"\""");
            var replacementLine = @"""" + key + @""": """ + escapedValue + @"""";

            // A MatchEvaluator is used instead of a replacement string so that $ sequences in the
            // value are inserted literally rather than read as group substitutions.
            json = Regex.Replace(
                json,
                jsonKeyPattern,
                m => replacementLine,
                regexOptions
            );
        }

        /// <summary>
        /// Replaces the content attribute of &lt;meta name="config:key" content="..."&gt;. The tag
        /// must have exactly this attribute order, spacing and closing &gt; to match. The value
        /// goes in without escaping, and if the tag is missing the HTML is left as it was.
        /// </summary>
        private static void SetHtmlMeta(ref string html, string key, string value)
        {
            string htmlMetaPattern = @"<meta name=""config:" + key + @""" content=""([^""]*)"">";
            var regexOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline;
            var replacementLine = $"<meta name=\"config:{key}\" content=\"{value}\">";

            html = Regex.Replace(
                html,
                htmlMetaPattern,
                m => replacementLine,
                regexOptions
            );
        }
        
        private static string GetInstallerConfigPath()
        {
            return Path.Combine(PathInstallationTool.GetAppsFolderPath(), "installer.settings");
        }

        /// <summary>
        /// Writes each readable and writable Settings.Default property marked user-scoped to
        /// installer.settings in the apps folder, as one JSON object keyed by property name. This
        /// overwrites any earlier file, and RestoreInstallerSettings reads the same format back.
        /// </summary>
        public static void SaveInstallerSettings()
        {
            var settings = new Dictionary<string, object>();

            foreach (var p in Settings.Default.GetType().GetProperties())
            {
                // Check if the property is both readable and writable
                if (p.CanRead && p.CanWrite)
                {
                    // Check if the property has the UserScopedSettingAttribute attribute
                    var hasAttribute = p.GetCustomAttributes(typeof(System.Configuration.UserScopedSettingAttribute), false).Any();

                    if (hasAttribute)
                    {
                        string key = p.Name;
                        object value = p.GetValue(Settings.Default, null);
                        settings.Add(key, value);
                    }
                }
            }

            var json = JsonConvert.SerializeObject(settings);
            File.WriteAllText(GetInstallerConfigPath(), json);
        }

        /// <summary>
        /// A missing or unreadable file, bad JSON or a value that won't convert is only logged.
        /// Properties already assigned before the failure keep their new values.
        /// </summary>
        public static void TryRestoreInstallerSettings() {
            try {
                RestoreInstallerSettings();
            } catch (Exception e) {
                LoggerTool.LogException(e, MethodBase.GetCurrentMethod().Name);
            }
        }

        public static void RestoreInstallerSettings()
        {
            var json = File.ReadAllText(GetInstallerConfigPath());
            var settings = JObject.Parse(json);

            foreach (var p in Settings.Default.GetType().GetProperties())
            {
                // Check if the property is both readable and writable
                if (p.CanRead && p.CanWrite)
                {
                    // Check if the property has the UserScopedSettingAttribute attribute
                    var hasAttribute = p.GetCustomAttributes(typeof(System.Configuration.UserScopedSettingAttribute), false).Any();

                    // Properties absent from the file keep their current value, and file keys with
                    // no matching property are ignored.
                    if (hasAttribute && settings.ContainsKey(p.Name))
                    {
                        // ToObject converts the stored token to the property's declared type, so a
                        // JSON number saved from an int property comes back as an int rather than
                        // a long.
                        object valueObj = settings[p.Name].ToObject(p.PropertyType);
                        p.SetValue(Settings.Default, valueObj, null);
                    }
                }
            }
        }

        private static string GetApiConfigPath()
        {
            return Path.Combine(PathInstallationTool.GetAppsFolderPath(), Settings.Default.ApiReleaseDir, API_CONFIG_FILE_NAME);
        }

        /// <summary>
        /// Both overloads parse the whole file into a JObject; read and parse errors reach the
        /// caller.
        /// </summary>
        public static JObject GetApiConfig()
        {
            return GetApiConfig(GetApiConfigPath());
        }
        
        public static JObject GetApiConfig(string apiConfigPath)
        {
            var json = File.ReadAllText(apiConfigPath);
            return JObject.Parse(json);
        }

        public static void SetApiConfig(string key, string value)
        {
            var configFilePath = GetApiConfigPath();
            var json = File.ReadAllText(configFilePath);
            SetJsonKey(ref json, key, value);
            File.WriteAllText(configFilePath, json);
        }

        public static void MergeApiConfig(JObject other)
        {
            JObject apiConfig = GetApiConfig();
            // Merge copies the properties of other into the parsed config and recurses into nested
            // objects. With Union, array items already present are not added again: [a,b] merged
            // with [b,c] gives [a,b,c].
            apiConfig.Merge(other, new Newtonsoft.Json.Linq.JsonMergeSettings
            {
                // this will avoid duplicates in connection strings array
                MergeArrayHandling = Newtonsoft.Json.Linq.MergeArrayHandling.Union
            });
            // The whole file is rewritten from the merged object with Json.NET's default indented
            // formatting, so the original layout is not kept.
            File.WriteAllText(GetApiConfigPath(), apiConfig.ToString());
        }

        public static string GetUiConfigPath()
        {
            return Path.Combine(PathInstallationTool.GetAppsFolderPath(), Settings.Default.UiReleaseDir, UI_CONFIG_FILE_NAME);
        }
        
        /// <summary>
        /// Collects every config:key meta tag into a dictionary, matching tag text
        /// case-insensitively. The same key appearing twice makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        public static Dictionary<string, string> GetUiConfig()
        {
            var dictionary = new Dictionary<string, string>();
            var html = File.ReadAllText(GetUiConfigPath());
            string htmlMetaPattern = @"<meta name=""config:(?<key>[^""]*)"" content=""(?<value>[^""]*)"">";
            var matches = Regex.Matches(html, htmlMetaPattern, RegexOptions.IgnoreCase);
            foreach (Match match in matches)
            {
                dictionary.Add(match.Groups["key"].Value, match.Groups["value"].Value);
            }

            return dictionary;
        }

        public static void SetUiConfig(string key, string value)
        {
            var configFilePath = GetUiConfigPath();
            var html = File.ReadAllText(configFilePath);
            SetHtmlMeta(ref html, key, value);
            File.WriteAllText(configFilePath, html);
        }

        /// <summary>
        /// SetUiConfig reads and writes index.html separately for each pair, so n pairs mean n full
        /// rewrites. Keys with no matching tag are skipped without notice.
        /// </summary>
        public static void MergeUiConfig(Dictionary<string, string> other)
        {
            foreach (var pair in other)
            {
                SetUiConfig(pair.Key, pair.Value);
            }
        }
    }
}
