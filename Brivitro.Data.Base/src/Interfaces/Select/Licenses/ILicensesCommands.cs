using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.Licenses
{
    /// <summary>
    /// Read-only license lookups, with an optional caller transaction.
    /// </summary>
    public interface ILicensesCommands
    {
        /// <summary>
        /// Gets Id for given login
        /// </summary>
        /// <param name="login"></param>
        /// <param name="transaction"></param>
        /// <returns>Id of licenses</returns>
        int GetLicenseId(string login, DbTransaction transaction = null);
        /// <summary>
        /// GetLicenseKey is deprecated, We are not using License Keys any more.
        /// </summary>
        [System.Obsolete("GetLicenseKey is deprecated, We are not using License Keys any more.")]
        string GetLicenseKey(string login, DbTransaction transaction = null);
    }
}
