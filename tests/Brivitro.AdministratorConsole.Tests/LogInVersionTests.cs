using Brivitro.AdministratorConsole.Tools;
using Brivitro.LicenseHelperLibrary.Repository;
using Xunit;

namespace Brivitro.AdministratorConsole.Tests
{
    /// <summary>LoginForm.Login's version gate with the program's own version.</summary>
    public class LogInVersionTests : IClassFixture<RepositoryFixture>
    {
        private readonly RepositoryFixture repository;

        public LogInVersionTests(RepositoryFixture repository)
        {
            this.repository = repository;
        }

        /// <summary>The version row that the Repository Creator writes for a new repository is the program's own.</summary>
        [Fact]
        public void LogIn_finds_the_repository_the_creator_makes_neither_older_nor_newer()
        {
            repository.Execute("DELETE FROM dbo.version", "INSERT INTO dbo.version (version, \"update\", release, stable) VALUES (10, 3, 0, 1)");
            Assert.Equal(RepositoryVersionEnum.RepositoryVersion.Equal, new LicenseHelper().CompareRepositoryVersion(
                repository.OwnerConnectionString, ProgramVersion.Version, ProgramVersion.Update, ProgramVersion.Build));
        }
    }
}
