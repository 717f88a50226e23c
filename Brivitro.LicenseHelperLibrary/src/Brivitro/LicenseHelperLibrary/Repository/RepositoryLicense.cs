namespace Brivitro.LicenseHelperLibrary.Repository
{
    /// <summary>
    /// A repository user: a row of the licenses table with its server login and database role.
    /// </summary>
    public class RepositoryLicense
    {
        public int? LicenseId { get; set; }
        public string Login { get; set; }
        /// <summary>Password of a new SQL Server login (not read back from the server).</summary>
        public string Pass { get; set; }
        /// <summary>The licence key stored for the user; empty when none.</summary>
        public string Key { get; set; }
        /// <summary>Member of the repository's users role.</summary>
        public bool IsActive { get; set; }
        public bool IsOffline { get; set; }
        /// <summary>A login of that name exists on the server.</summary>
        public bool HasLogin { get; set; }

        /// <summary>A Windows login (DOMAIN\user).</summary>
        public bool IsDomainUser => Login != null && Login.Contains(@"\");

        public bool HasKey => !string.IsNullOrEmpty(Key);
    }
}
