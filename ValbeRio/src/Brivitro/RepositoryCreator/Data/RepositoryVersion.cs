using Brivitro.LicenseHelperLibrary;

namespace Brivitro.RepositoryCreator.Data
{
    /// <summary>
    /// A repository version (version, update) as the wizard compares them: the licence library's
    /// RepositoryVesion, made with an object initializer and ordered with the comparison operators
    /// (version first, update breaking ties; Stable is not compared).
    /// </summary>
    public class RepositoryVersion : RepositoryVesion
    {
        public RepositoryVersion()
            : base(0, 0, true)
        {
        }

        public static bool operator >(RepositoryVersion left, RepositoryVersion right)
        {
            return left.CompareTo(right.Version, right.Update) > 0;
        }

        public static bool operator <(RepositoryVersion left, RepositoryVersion right)
        {
            return left.CompareTo(right.Version, right.Update) < 0;
        }

        public static bool operator >=(RepositoryVersion left, RepositoryVersion right)
        {
            return left.CompareTo(right.Version, right.Update) >= 0;
        }

        public static bool operator <=(RepositoryVersion left, RepositoryVersion right)
        {
            return left.CompareTo(right.Version, right.Update) <= 0;
        }
    }
}
