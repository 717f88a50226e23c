/*
 * Holds a version number, an update number and a stability flag, and orders a given version/update
 * pair against them, comparing the version first and using the update only to break ties.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates;
using System.Data.SqlTypes;
using CustomMessageBox;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;

using Brivitro.Data;
using Brivitro.Data.Base.Connections;

namespace LicenseHelperLibrary
{
    public class RepositoryVesion
    {
        #region Constructor
        public RepositoryVesion(int version, int update, bool stable)
        {
            this.Version = version;
            this.Update = update;
            this.Stable = stable;
        }
        #endregion

        #region Properties
        public int Version { get; set; }
        public int Update { get; set; }
        public bool Stable { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Returns negative, zero or positive as this instance is older, equal or newer. For
        /// example, Version 3, Update 2 against (3, 5) ties on version, so it returns
        /// 2.CompareTo(5), which is negative. Stable plays no part.
        /// </summary>
        public int CompareTo(int version, int update)
        {
            int version_result = this.Version.CompareTo(version);
            if(version_result == 0)
                return this.Update.CompareTo(update);

            return version_result;
        }
        #endregion

    }
}
