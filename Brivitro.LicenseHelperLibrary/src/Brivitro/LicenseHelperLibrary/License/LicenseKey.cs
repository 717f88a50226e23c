using System;
using System.Text.RegularExpressions;
using Brivitro.LicenseHelperLibrary.Enums;

namespace Brivitro.LicenseHelperLibrary.License
{
    /// <summary>
    /// A licence key entered by a user. The key's format and signature have no source here, so no key can be
    /// verified: the constructor refuses every key with IncorrectKeyException, and no key is ever made.
    /// </summary>
    public class LicenseKey
    {
        /// <summary>The key as entered, without white space.</summary>
        public string Code { get; private set; }
        public int UserId { get; private set; }
        public int PackId { get; private set; }
        public int Number { get; private set; }
        public int Version { get; private set; }
        public DateTime PurchaseDate { get; private set; }
        public string CompanyName { get; private set; }
        public LicenseTypeEnum.LicenseType Type { get; private set; }

        /// <exception cref="IncorrectKeyException">For every key: none can be verified here.</exception>
        public LicenseKey(string key)
        {
            Code = TrimKey(key);
            if (string.IsNullOrEmpty(Code))
            {
                throw new IncorrectKeyException("The licence key is empty.");
            }
            if (!Verify(Code))
            {
                throw new IncorrectKeyException("The licence key can't be verified.");
            }
        }

        /// <summary>
        /// Whether the key would be accepted by the constructor.
        /// </summary>
        public static bool IsParsableLicense(string key)
        {
            try
            {
                new LicenseKey(key);
                return true;
            }
            catch (IncorrectKeyException)
            {
                return false;
            }
        }

        /// <summary>The key without spaces and line breaks (keys are shown split into lines).</summary>
        public static string TrimKey(string key)
        {
            return key == null ? string.Empty : Regex.Replace(key, @"\s+", string.Empty);
        }

        public void SetUserId(int userId)
        {
            UserId = userId;
        }

        /// <summary>
        /// No key format or signature is known here: nothing verifies.
        /// </summary>
        private static bool Verify(string code)
        {
            return false;
        }
    }
}
