namespace Brivitro.Repository.RepositoryAccess;

/// <summary>
/// A repository version (major.minor.build) that an application version can work with.
/// </summary>
public class RepositoryVersion
{
    public RepositoryVersion(int major, int minor, int build)
    {
        Major = major;
        Minor = minor;
        Build = build;
    }

    public int Major { get; }
    public int Minor { get; }
    public int Build { get; }

    /// <summary>
    /// True when this version is not newer than the application version (compared by major, minor, build).
    /// </summary>
    public bool IsLowerOrEqual(Version appVersion)
    {
        var own = new Version(Major, Minor, Build);
        var app = new Version(appVersion.Major, appVersion.Minor, Math.Max(appVersion.Build, 0));
        return own <= app;
    }

    public override string ToString() => $"{Major}.{Minor}.{Build}";
}
