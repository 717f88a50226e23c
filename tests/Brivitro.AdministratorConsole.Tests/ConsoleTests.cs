/*
 * Exercises the administrator console's login checks, user list, licence-key setting, repository
 * check, version comparison, new-user field validation and message-box markup against the database
 * built by RepositoryFixture. One fixture is shared by every test of the class, so all tests see
 * one database. Rows a test adds to dbo.licenses stay for the others, which is why each test uses
 * its own logins. The version tests replace the whole dbo.version table before comparing.
 */
using System.Linq;
using System.Windows.Forms;
using Brivitro.AdministratorConsole.Forms;
using Brivitro.AdministratorConsole.Tools;
using Brivitro.CustomMessageBox;
using Brivitro.LicenseHelperLibrary;
using Brivitro.LicenseHelperLibrary.License;
using Brivitro.LicenseHelperLibrary.Repository;
using Xunit;

namespace Brivitro.AdministratorConsole.Tests
{
    /// <summary>The console's jobs, through its own classes, on the PostgreSQL stand-in.</summary>
    public class ConsoleTests : IClassFixture<RepositoryFixture>
    {
        private readonly RepositoryFixture repository;

        public ConsoleTests(RepositoryFixture repository)
        {
            this.repository = repository;
        }

        /// <summary>LoginForm.TryConnection's checks: not Azure, the login's rights, a valid repository.</summary>
        [Fact]
        public void LogIn_owner_passes_the_checks_and_a_login_without_rights_does_not()
        {
            string owner = repository.OwnerConnectionString;
            Assert.False(LicenseHelper.CheckIfRepositoryIsAzure(owner));
            // Permissions holds its results in static members, so each assert reads what the
            // latest SetPermissions call found; the second call below replaces the owner's rights
            // with the plain login's.
            Permissions.SetPermissions(owner, RepositoryFixture.Owner);
            Assert.True(Permissions.CanLogin);
            Assert.True(Permissions.CanAddUser);
            Assert.True(LicenseHelper.CheckIfRepositoryIsValid(owner, repository.Database));

            // The plain login holds only SELECT on the dbo tables, granted by the fixture, and the
            // asserts expect that to give none of the three rights.
            Permissions.SetPermissions(repository.PlainConnectionString, repository.PlainLogin);
            Assert.False(Permissions.CanLogin);
            Assert.False(Permissions.CanAddUser);
            Assert.False(Permissions.CanEditLicense);
        }

        [Fact]
        public void MainForm_lists_the_repositorys_users_with_their_logins()
        {
            // The plain login's row has an empty key and is offline; nobody_console_test has a
            // NULL key and no server role, so it is expected to show no login.
            repository.Execute(
                $"INSERT INTO dbo.licenses (login, \"key\", is_offline) VALUES ('{repository.PlainLogin}', '', true)",
                "INSERT INTO dbo.licenses (login, \"key\") VALUES ('nobody_console_test', NULL)");

            using (var form = new MainForm(repository.OwnerConnectionString, repository.Database))
            {
                Assert.True(form.LoadUsers());
                // Single throws if a login has two rows, so no other test of the class may insert
                // these logins.
                RepositoryLicense plain = form.Users.Single(u => u.Login == repository.PlainLogin);
                RepositoryLicense nobody = form.Users.Single(u => u.Login == "nobody_console_test");
                Assert.True(plain.HasLogin);
                Assert.True(plain.IsOffline);
                Assert.False(nobody.HasLogin);
                Assert.False(nobody.HasKey);
            }
        }

        [Fact]
        public void SetLicenseKey_writes_nothing_for_a_refused_key()
        {
            repository.Execute("INSERT INTO dbo.licenses (login, \"key\") VALUES ('keyless_console_test', '')");
            // The row starts with an empty key; after the refused key, reading the licences back
            // shows the row still has none.
            Assert.Throws<IncorrectKeyException>(() =>
                LicenseHelper.SetLicenseKey(repository.OwnerConnectionString, "keyless_console_test", "SOMEKEY"));
            Assert.False(LicenseHelper.GetRepositoryLicenses(repository.OwnerConnectionString).Single(u => u.Login == "keyless_console_test").HasKey);
        }

        [Fact]
        public void A_database_without_the_repository_tables_is_not_a_repository()
        {
            // The server's built-in postgres database lacks the dbo tables, so the check must
            // fail.
            string postgres = RepositoryFixture.ConnectionString("postgres", RepositoryFixture.Owner, RepositoryFixture.OwnerPassword);
            Assert.False(LicenseHelper.CheckIfRepositoryIsValid(postgres, "postgres"));
        }

        /// <summary>
        /// The table holds 4.9 and 5.2, and Equal for 5.2 shows the 5.2 row is the one compared: a
        /// program at 5.3 finds the repository Older, at 6.0 OlderMajor and at 5.1 TooNew.
        /// </summary>
        [Theory]
        [InlineData(5, 2, RepositoryVersionEnum.RepositoryVersion.Equal)]
        [InlineData(5, 3, RepositoryVersionEnum.RepositoryVersion.Older)]
        [InlineData(6, 0, RepositoryVersionEnum.RepositoryVersion.OlderMajor)]
        [InlineData(5, 1, RepositoryVersionEnum.RepositoryVersion.TooNew)]
        public void Repository_version_against_the_programs(int version, int update, RepositoryVersionEnum.RepositoryVersion expected)
        {
            var helper = new LicenseHelper();
            repository.Execute("DELETE FROM dbo.version",
                "INSERT INTO dbo.version (version, \"update\", release, stable) VALUES (4, 9, 0, 1), (5, 2, 1, 1)");
            Assert.Equal(expected, helper.CompareRepositoryVersion(repository.OwnerConnectionString, version, update, 0));

            // The ref argument starts at the expected value; CheckRepositoryVersion must return
            // true only in the Equal case.
            var result = expected;
            Assert.Equal(expected == RepositoryVersionEnum.RepositoryVersion.Equal,
                helper.CheckRepositoryVersion(repository.OwnerConnectionString, version, update, 0, true, ref result));
        }

        [Fact]
        public void An_unfinished_upgrade_makes_the_repository_unstable()
        {
            // stable 0 with a version equal to the program's gives Unstable rather than Equal.
            repository.Execute("DELETE FROM dbo.version", "INSERT INTO dbo.version (version, \"update\", stable) VALUES (5, 2, 0)");
            Assert.Equal(RepositoryVersionEnum.RepositoryVersion.Unstable,
                new LicenseHelper().CompareRepositoryVersion(repository.OwnerConnectionString, 5, 2, 0));
        }

        /// <summary>
        /// A domain login needs no password (null means no error); a confirmation differing only in
        /// case fails, so the comparison is case-sensitive; a login of only spaces counts as empty.
        /// </summary>
        [Theory]
        [InlineData(@"DOMAIN\user1", "", "", null)]
        [InlineData("user1", "", "", "The password is required for a SQL Server login.")]
        [InlineData("user1", "secret", "secreT", "Passwords don't match.")]
        [InlineData(" ", "secret", "secret", "The login is required.")]
        public void New_users_fields(string login, string password, string confirmation, string expected)
        {
            Assert.Equal(expected, AddUserForm.ValidateUser(login, password, confirmation));
        }

        [Fact]
        public void Message_box_shows_bold_and_link_markup_as_text_with_links()
        {
            // The b tags are dropped from the shown text, the href target becomes a link while its
            // inner text stays in the sentence, and the last argument is kept as the details.
            using (var box = new CustomMessageBoxForm("Log in with <b>dbo</b> role or <href=https://product.example/contact>contact us</href>.",
                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, "details"))
            {
                Assert.Equal("Log in with dbo role or contact us.", box.DisplayedText);
                Assert.Equal(new[] { "https://product.example/contact" }, box.Links);
                Assert.Equal("details", box.Details);
            }
        }
    }
}
