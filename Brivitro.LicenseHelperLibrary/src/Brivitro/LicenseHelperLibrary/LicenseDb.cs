/*
 * Holds one user's licence record and derives its display type and expiry from the key through
 * LicenseKey and LicenseTypeEnum. The two name-taking constructors chain into the core
 * constructor, which parses any non-empty key. The free edition passes a null key so nothing is
 * parsed, then restores the raw key and sets the Free type. A key that fails to parse leaves Key
 * and LicenseType empty instead of throwing. Equality and hashing use Login alone.
 */
using System;
using Brivitro.LicenseHelperLibrary.Enums;
using Brivitro.LicenseHelperLibrary.License;

namespace Brivitro.LicenseHelperLibrary
{
    public class LicenseDB
    {
        public string Login { get; set; }
        public string Pass { get; set; }
        public string HiddenPass { get; set; }
        public string Key { get; set; }
        public string LicenseType { get; set; }
        public string Company
        {
            get
            {
                // Null when no key was parsed, that is, for an empty key, a free-edition key or a
                // key that failed to parse.
                return LicenseKey?.CompanyName;
            }
        }
        public DateTime? ValidThru { get; set; }
        public bool IsActive { get; set; }
        public LicenseKey LicenseKey { get; set; }
        public bool IsDomainUser { get; set; }
        public bool IsLoginExists { get; set; }
        /// <summary>The user's display name (licences.name).</summary>
        public string Name { get; set; }
        /// <summary>The two computers the licence is bound to, and when each last logged in.</summary>
        public string Host { get; set; }
        public string Host2 { get; set; }
        public DateTime? Host1LastLogin { get; set; }
        public DateTime? Host2LastLogin { get; set; }

        /// <summary>
        /// A user's licence as the Repository Creator makes it. The free edition (isFree) has no key to read: its
        /// key is kept as given and its type is Free; any other key is read as by the constructor below.
        /// </summary>
        public LicenseDB(string login, string name, string pass, string key, bool isActive, bool isNew, bool isFree)
            : this(login, pass, isFree ? null : key, isActive, isNew, false, !isNew)
        {
            Name = name;
            // The chained constructor got a null key here and so set LicenseType empty; this puts
            // back the raw key and marks the type Free. Note isLoginExists was passed as !isNew.
            if (isFree)
            {
                Key = key;
                LicenseType = LicenseTypeEnum.ToString(LicenseTypeEnum.LicenseType.Free);
            }
        }

        /// <summary>
        /// As above, with the hosts the licence is bound to and their last log-in times (text; empty for none).
        /// </summary>
        public LicenseDB(string login, string name, string pass, string key, string host, string host2, string host1LastLogin, string host2LastLogin,
            bool isActive, bool isNew, bool isFree)
            : this(login, name, pass, key, isActive, isNew, isFree)
        {
            Host = host;
            Host2 = host2;
            // Empty or unparseable text gives null rather than an exception.
            Host1LastLogin = ParseDate(host1LastLogin);
            Host2LastLogin = ParseDate(host2LastLogin);
        }

        private static DateTime? ParseDate(string value)
        {
            return DateTime.TryParse(value, out DateTime date) ? date : (DateTime?)null;
        }

        public LicenseDB(string login, string pass, string key, bool isActive, bool isNew, bool liteKey, bool isLoginExists)
        {
            Login = login;
            Pass = pass;
            // The mask has a fixed length, so it never reveals the password length.
            HiddenPass = String.IsNullOrEmpty(pass) ? String.Empty : "**********";
            Key = key;
            ValidThru = null;
            if (!String.IsNullOrEmpty(key))
            {
                try
                {
                    LicenseKey = new LicenseKey(key);
                    var type = new System.Text.StringBuilder();
                    var packId = new System.Text.StringBuilder();
                    if (!liteKey)
                    {
                        // Gives "(ID: 7, 5 licenses)" for a pack 7 of five, or just "(ID: 7)" for
                        // a lite type; it is left empty when liteKey is true.
                        packId.AppendFormat("(ID: {0}{1})", LicenseKey.PackId, LicenseTypeEnum.IsLite(LicenseKey.Type) ? String.Empty : String.Format(", {0} licenses", LicenseKey.Number));
                    }
                    if (LicenseTypeEnum.IsTimeLimited(LicenseKey.Type))
                    {
                        int duration = LicenseTypeEnum.GetTimeDuration(LicenseKey.Type);
                        // Expiry is the purchase date plus the type's duration in days, e.g. a
                        // 30-day type ends 30 days after purchase.
                        ValidThru = LicenseKey.PurchaseDate.AddDays(duration);
                    }
                    // The version prefix is dropped for lite and time-limited types, giving
                    // "<type> (ID: ...)"; otherwise it reads "<version> <type> (ID: ...)".
                    type.AppendFormat("{0}{1} {2}", (LicenseTypeEnum.IsLite(LicenseKey.Type) || LicenseTypeEnum.IsTimeLimited(LicenseKey.Type)) ? String.Empty : LicenseKey.Version.ToString() + " ", LicenseTypeEnum.ToString(LicenseKey.Type), packId.ToString());
                    LicenseType = type.ToString();
                }
                catch (Exception)
                {
                    // Any exception while parsing or formatting lands here; LicenseKey and
                    // ValidThru keep whatever was assigned before the failure.
                    Key = String.Empty;
                    LicenseType = string.Empty;
                }
            }
            else
            {
                LicenseType = string.Empty;
            }
            IsActive = isActive;
            IsDomainUser = login.Contains(@"\");
            IsLoginExists = isLoginExists;
        }

        /// <summary>
        /// Copies only these five fields. HiddenPass, LicenseKey, ValidThru, Name and the host
        /// fields keep their current values.
        /// </summary>
        public void Copy(LicenseDB license)
        {
            Login = license.Login;
            Pass = license.Pass;
            Key = license.Key;
            LicenseType = license.LicenseType;
            IsActive = license.IsActive;
        }

        /// <summary>
        /// Domain users authenticate without a stored password, so only a login is required for
        /// them.
        /// </summary>
        public bool IsComplete(bool domain)
        {
            if (domain)
            {
                return !String.IsNullOrEmpty(Login);
            }
            return (!String.IsNullOrEmpty(Login) && !String.IsNullOrEmpty(Pass));
        }

        public override bool Equals(Object obj)
        {
            LicenseDB otherObject = obj as LicenseDB;
            // Compares logins with ordinal, case-sensitive string equality, so "Bob" and "bob" are
            // different records.
            return (otherObject != null && Login == otherObject.Login);
        }

        public override Int32 GetHashCode()
        {
            // Matches Equals by hashing Login only; throws if Login is null.
            return Login.GetHashCode();
        }
    }
}
