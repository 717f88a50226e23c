using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Brivitro.Settings.Cryptography
{
    /// <summary>
    /// Symmetric encryption of the secrets kept in settings files: AES-256 in CBC mode with PKCS7 padding, a key and
    /// IV fixed in the code, UTF-8 text and Base64 output. Every program that reads a value written by another (the
    /// installer writes the API's connection string, the API reads it) uses this one class, so the format stays the same.
    /// </summary>
    public class SimpleAES
    {
        private static readonly byte[] key =
        {
            0x3A, 0x91, 0x5C, 0xE2, 0x07, 0xB4, 0x6F, 0x18, 0xD3, 0x2B, 0x84, 0x4E, 0xA9, 0x70, 0x1D, 0xC6,
            0x55, 0xF8, 0x23, 0x9E, 0x6A, 0x0C, 0xB7, 0x41, 0xE5, 0x38, 0x92, 0x7D, 0x14, 0xCF, 0x60, 0xAB
        };

        private static readonly byte[] iv =
        {
            0x8D, 0x27, 0xF1, 0x4A, 0x96, 0x3C, 0xE0, 0x75, 0x1B, 0xC9, 0x52, 0xAE, 0x09, 0x64, 0xD8, 0x33
        };

        public string EncryptToString(string text)
        {
            return Convert.ToBase64String(Encrypt(text ?? string.Empty));
        }

        public byte[] Encrypt(string text)
        {
            using (var aes = CreateAes())
            using (var encryptor = aes.CreateEncryptor())
            using (var memory = new MemoryStream())
            {
                using (var crypto = new CryptoStream(memory, encryptor, CryptoStreamMode.Write))
                {
                    var bytes = Encoding.UTF8.GetBytes(text);
                    crypto.Write(bytes, 0, bytes.Length);
                }
                return memory.ToArray();
            }
        }

        /// <summary>Throws FormatException or CryptographicException when the text was not made by EncryptToString.</summary>
        public string DecryptString(string encryptedText)
        {
            return Decrypt(Convert.FromBase64String(encryptedText));
        }

        public string Decrypt(byte[] encrypted)
        {
            using (var aes = CreateAes())
            using (var decryptor = aes.CreateDecryptor())
            using (var memory = new MemoryStream(encrypted))
            using (var crypto = new CryptoStream(memory, decryptor, CryptoStreamMode.Read))
            using (var reader = new StreamReader(crypto, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>An empty or missing value stays as it is, so "not set" survives a round trip.</summary>
        public static string GetEncrypted(string text)
        {
            return string.IsNullOrEmpty(text) ? text : new SimpleAES().EncryptToString(text);
        }

        public static string GetDecrypted(string encryptedText)
        {
            return string.IsNullOrEmpty(encryptedText) ? encryptedText : new SimpleAES().DecryptString(encryptedText);
        }

        private static Aes CreateAes()
        {
            var aes = Aes.Create();
            aes.KeySize = 256;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = key;
            aes.IV = iv;
            return aes;
        }
    }
}
