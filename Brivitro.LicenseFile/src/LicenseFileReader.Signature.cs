using System.Security.Cryptography;
using System.Text;

namespace Brivitro.LicenseFile
{
    public partial class LicenseFileReader
    {
        /// <summary>
        /// Checks the Base64 RSA signature (PKCS#1 v1.5 over SHA-256) of the payload text against
        /// LICENSE_PUBLIC_KEY. A signature that is not Base64, or a key that does not verify it,
        /// gives false; nothing else lets a payload through.
        /// </summary>
        private static bool VerifySignature(string payload, string signature)
        {
            if (string.IsNullOrEmpty(payload) || string.IsNullOrEmpty(signature))
            {
                return false;
            }

            byte[] signatureBytes;
            try
            {
                signatureBytes = Convert.FromBase64String(signature.Trim());
            }
            catch (FormatException)
            {
                return false;
            }

            using (RSA rsa = RSA.Create())
            {
                rsa.ImportSubjectPublicKeyInfo(GetPublicKeyInfo(), out _);
                return rsa.VerifyData(Encoding.UTF8.GetBytes(payload), signatureBytes, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
        }

        /// <summary>
        /// The DER SubjectPublicKeyInfo between the PEM markers of LICENSE_PUBLIC_KEY; the text
        /// after the END marker is not part of the key.
        /// </summary>
        private static byte[] GetPublicKeyInfo()
        {
            const string begin = "-----BEGIN PUBLIC KEY-----";
            const string end = "-----END PUBLIC KEY-----";
            int start = LICENSE_PUBLIC_KEY.IndexOf(begin, StringComparison.Ordinal) + begin.Length;
            int stop = LICENSE_PUBLIC_KEY.IndexOf(end, start, StringComparison.Ordinal);
            return Convert.FromBase64String(LICENSE_PUBLIC_KEY.Substring(start, stop - start));
        }
    }
}
