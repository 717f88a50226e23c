/*
 * Declares a single insert for a session record that returns a nullable int.
 */
using System;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Sessions
{
    public interface ISessionsCommands
    {
        /// <summary>
        /// userId, licenseStart, licenseEnd, accountId and sourceId are nullable and may be omitted
        /// as values, while creationDate and lastModificationDate must always be supplied.
        /// </summary>
        int? InsertSession(string login, int? userId, DateTime datetime, string authentication,
            string status, string registrationType, string licenseType, string remoteLicenseId,
            string packageCode, string packageName, DateTime? licenseStart, DateTime? licenseEnd,
            int? accountId, string accountName, string product, string productVersion, string host,
            string ip, DateTime creationDate, DateTime lastModificationDate, int? sourceId,
            DbTransaction transaction = null);
    }
}
