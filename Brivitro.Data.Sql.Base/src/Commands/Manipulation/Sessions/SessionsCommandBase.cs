/*
 * Records a login session row. InsertSession binds the login, license, account, product and host
 * details together with the audit fields, then returns the identity that GetIdentity reads for the
 * new row. The insert and the identity read share one delegate, which is handed to
 * RunTransactionally along with the caller's transaction, so both use the same
 * internalTransaction.
 */
using Brivitro.Data.Base.Interfaces.Manipulation.Sessions;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Sessions
{
    public class SessionsCommandBase<ConnectionType>
        : CommandsBase<ConnectionType>, ISessionsCommands
        where ConnectionType : DbConnection, new()
    {
        public SessionsCommandBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.Sessions")
        {
        }

        public int? InsertSession(
            string login,
            int? userId,
            DateTime datetime,
            string authentication,
            string status,
            string registrationType,
            string licenseType,
            string remoteLicenseId,
            string packageCode,
            string packageName,
            DateTime? licenseStart,
            DateTime? licenseEnd,
            int? accountId,
            string accountName,
            string product,
            string productVersion,
            string host,
            string ip,
            DateTime creationDate,
            DateTime lastModificationDate,
            int? sourceId,
            DbTransaction transaction = null)
        {
            // This is captured outside the lambda because MethodBase.GetCurrentMethod called
            // inside it would report the lambda's own method rather than InsertSession, and
            // GetCommand needs InsertSession.
            var currentMethod = MethodBase.GetCurrentMethod();
            return RunTransactionally((internalTransaction) =>
            {
                // created_by and modified_by both take the current login name from LoginStrategy.
                // The creation and modification dates come from the caller, so they need not match
                // the moment of the call.
                GetCommand(currentMethod, internalTransaction)
                .AddParameter("login", login)
                .AddParameter("user_id", userId)
                .AddParameter("datetime", datetime)
                .AddParameter("authentication", authentication)
                .AddParameter("status", status)
                .AddParameter("registration_type", registrationType)
                .AddParameter("license_type", licenseType)
                .AddParameter("remote_license_id", remoteLicenseId)
                .AddParameter("package_code", packageCode)
                .AddParameter("package_name", packageName)
                .AddParameter("license_start", licenseStart)
                .AddParameter("license_end", licenseEnd)
                .AddParameter("account_id", accountId)
                .AddParameter("account_name", accountName)
                .AddParameter("product", product)
                .AddParameter("product_version", productVersion)
                .AddParameter("host", host)
                .AddParameter("ip", ip)
                .AddParameter("creation_date", creationDate)
                .AddParameter("created_by", Data.Base.Tools.LoginStrategy.GetUserName())
                .AddParameter("last_modification_date", lastModificationDate)
                .AddParameter("modified_by", Data.Base.Tools.LoginStrategy.GetUserName())
                .AddParameter("source_id", sourceId)
                .ExecuteNonQueryManaged();
                // GetIdentity runs on the same internalTransaction as the insert, and its int? is
                // the value this lambda returns.
                return GetIdentity(internalTransaction);
            }, transaction);
        }
    }
}
