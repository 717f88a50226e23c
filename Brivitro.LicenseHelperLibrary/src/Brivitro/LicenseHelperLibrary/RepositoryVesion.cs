/*
 * Holds a version number, an update number and a stable flag, and orders them by version first,
 * then update.
 */
using System;
namespace Brivitro.LicenseHelperLibrary
{
    public class RepositoryVesion
    {
        public int Version { get; set; }
        public int Update { get; set; }
        public bool Stable { get; set; }

        public RepositoryVesion(int version, int update, bool stable)
        {
            this.Version = version;
            this.Update = update;
            this.Stable = stable;
        }

        /// <summary>
        /// Update breaks ties only when versions match, so (2,0) ranks above (1,9); Stable is
        /// ignored.
        /// </summary>
        public int CompareTo(int version, int update)
        {
            int result = this.Version.CompareTo(version);
            if (result == 0)
                return this.Update.CompareTo(update);
            else
                return result;
        }
    }
}
