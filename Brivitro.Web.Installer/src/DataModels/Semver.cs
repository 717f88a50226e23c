/*
 * Parses loose version text into three integers and orders versions field by field, so the
 * installer can tell whether one version is below another; only major, minor and patch ever take
 * part.
 */
using System;

namespace Brivitro.Web.Installer.DataModels;

/// <summary>A version major.minor.patch, as written in the portal's "version" file and in WebPortalVersion.</summary>
public class Semver : IComparable<Semver>
{
    public Semver(int major, int minor, int patch)
    {
        Major = major;
        Minor = minor;
        Patch = patch;
    }

    public int Major { get; }
    public int Minor { get; }
    public int Patch { get; }

    /// <summary>Reads "1.2.3" (a leading "v", a pre-release or build suffix and missing parts are allowed).</summary>
    public static Semver Parse(string text)
    {
        var value = text?.Trim() ?? throw new ArgumentNullException(nameof(text));
        if (value.StartsWith("v", StringComparison.OrdinalIgnoreCase))
        {
            value = value.Substring(1);
        }
        // Everything from the first '-', '+' or space is dropped, so "v1.4.2-beta" becomes
        // "1.4.2".
        var end = value.IndexOfAny(new[] { '-', '+', ' ' });
        if (end >= 0)
        {
            value = value.Substring(0, end);
        }
        var parts = value.Split('.');
        if (parts.Length == 0 || parts.Length > 4)
        {
            throw new FormatException($"'{text}' is not a version.");
        }
        // Missing parts count as 0 ("2.5" gives 2.5.0) and a fourth part is dropped; a non-numeric
        // or empty part, as in "1..2", makes int.Parse throw FormatException.
        int Part(int i) => i < parts.Length ? int.Parse(parts[i]) : 0;
        return new Semver(Part(0), Part(1), Part(2));
    }

    public int CompareTo(Semver other)
    {
        // Any version sorts above null.
        if (other is null)
        {
            return 1;
        }
        var major = Major.CompareTo(other.Major);
        if (major != 0)
        {
            return major;
        }
        var minor = Minor.CompareTo(other.Minor);
        return minor != 0 ? minor : Patch.CompareTo(other.Patch);
    }

    public bool IsLowerThan(Semver other) => CompareTo(other) < 0;

    /// <summary>
    /// Throws as Parse does when the text is not a version.
    /// </summary>
    public bool IsLowerThan(string other) => IsLowerThan(Parse(other));

    public override string ToString() => $"{Major}.{Minor}.{Patch}";
}
