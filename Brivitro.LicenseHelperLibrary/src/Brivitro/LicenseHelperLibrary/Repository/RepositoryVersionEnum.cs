namespace Brivitro.LicenseHelperLibrary.Repository
{
    /// <summary>
    /// How a repository's version stands against the program's (LicenseHelper.CompareRepositoryVersion).
    /// </summary>
    public static class RepositoryVersionEnum
    {
        public enum RepositoryVersion
        {
            /// <summary>Same version and update.</summary>
            Equal,
            /// <summary>Same version, older update: the repository needs an upgrade.</summary>
            Older,
            /// <summary>Older version: the repository needs an upgrade.</summary>
            OlderMajor,
            /// <summary>Newer than the program.</summary>
            TooNew,
            /// <summary>The last upgrade did not finish (its version row is not stable).</summary>
            Unstable,
            /// <summary>No version information: no repository this program supports.</summary>
            NotSupported
        }
    }
}
