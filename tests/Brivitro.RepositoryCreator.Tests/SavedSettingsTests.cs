/*
 * Checks what the wizard's finish step persists: the log-in values in the configuration XML, and
 * the recent-projects list. The constructor points XDG_CONFIG_HOME at a fresh temporary folder,
 * and Dispose restores the earlier value and deletes that folder. This way each test starts with
 * no saved files and leaves none behind.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Brivitro.ConfigurationFileHelperLibrary;
using RecentProjectsLibrary;
using Xunit;

// The settings tests point the settings folder (ApplicationData: XDG_CONFIG_HOME under Mono) at a folder of their
// own, so this assembly's tests run one at a time: no wizard reads the settings meanwhile.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brivitro.RepositoryCreator.Tests
{
    /// <summary>What the wizard's finish step saves: the log-in values and the recent-projects list.</summary>
    public class SavedSettingsTests : IDisposable
    {
        private const string WindowsAuthentication = "WINDOWS_AUTHENTICATION";
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own randomly
        /// named folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// This may be null when the variable was not set; restoring null removes the variable
        /// again.
        /// </summary>
        private readonly string previous = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public SavedSettingsTests() => Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previous);
            // The folder may never have been created if the test wrote nothing.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        [Fact]
        public void LogInValues_AreSavedAndReadBack_AndWindowsAuthenticationKeepsTheSavedLogin()
        {
            ConfigurationFileHelper.SaveLoginValuesInRepositoryCreator(false, "127.0.0.1,5432", "brivitro_repository", "user1",
                "SQL_SERVER_AUTHENTICATION", string.Empty, "user2", "SQL_SERVER_AUTHENTICATION", string.Empty);
            // The second save uses Windows authentication with login user3. The checks below show
            // that the admin_panel login stays user1 from the first save, while the authentication
            // type becomes WINDOWS_AUTHENTICATION.
            ConfigurationFileHelper.SaveLoginValuesInRepositoryCreator(true, "127.0.0.1,5432", "brivitro_repository", "user3",
                WindowsAuthentication, string.Empty, "user2", "SQL_SERVER_AUTHENTICATION", string.Empty);

            var doc = new XmlDocument();
            doc.Load(ConfigurationFileHelper.GetConfPath());
            // The values are read back from the file at GetConfPath, so this checks what was
            // written to disk, not any state held in memory.
            Assert.Equal("127.0.0.1,5432", ConfigurationFileHelper.GetLoginValue(doc, "admin_panel", "host"));
            Assert.Equal("brivitro_repository", ConfigurationFileHelper.GetLoginValue(doc, "brivitro", "database"));
            Assert.Equal("user1", ConfigurationFileHelper.GetLoginValue(doc, "admin_panel", "login"));
            Assert.Equal(WindowsAuthentication, ConfigurationFileHelper.GetLoginValue(doc, "admin_panel", "authentication_type"));
            Assert.Equal("user2", ConfigurationFileHelper.GetLoginValue(doc, "brivitro", "login"));
        }

        [Fact]
        public void RecentProjects_PutTheLatestFirstAndKeepTen()
        {
            // Adds db1 to db11 and then db5 again, twelve adds in all. Re-adding db5 moves it to
            // the front instead of adding a duplicate. Keeping ten then drops the oldest entry,
            // db1.
            foreach (var database in Enumerable.Range(1, 11).Select(i => "db" + i).Concat(new[] { "db5" }))
                RecentProjectsHelper.Add(new RecentProject(database, "127.0.0.1,5432", "user1", WindowsAuthentication, string.Empty, null, null));

            // The major version of the helper's assembly selects which recent-projects file is
            // read.
            var list = RecentProjectsHelper.GetList(typeof(RecentProjectsHelper).Assembly.GetName().Version.Major, null);
            Assert.Equal(new[] { "db5", "db11", "db10", "db9", "db8", "db7", "db6", "db4", "db3", "db2" }, list.Select(p => p.Database));
        }

        [Fact]
        public void RecentProjects_AnOlderVersionsUnreadableFileCountsAsNoRecentProjects()
        {
            var major = typeof(RecentProjectsHelper).Assembly.GetName().Version.Major;
            // Writes cut-off XML into the file of the previous major version. The current version
            // finds no recent projects there instead of failing on the unreadable file.
            var older = RecentProjectsHelper.GetRecentFilePath(major - 1);
            Directory.CreateDirectory(Path.GetDirectoryName(older));
            File.WriteAllText(older, "<recent><project>");

            Assert.False(RecentProjectsHelper.HasRecentProjects(major));
        }
    }
}
