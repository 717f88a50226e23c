/*
 * Computes a CRC-32 checksum over the UTF-8 bytes of a string and returns it as lowercase hex
 * text, or null when the input is null.
 */
using System.IO.Hashing;
using System.Linq;
using System.Text;

namespace Brivitro.Shared.Tools
{
    public static class ChecksumGenerator
    {
        public static string CalculateCrc32Checksum(string input)
        {
            if (input == null)
            {
                return null;
            }

            Crc32 Crc32 = new Crc32();
            byte[] array = Encoding.UTF8.GetBytes(input);
            Crc32.Append(array);
            var hash = Crc32.GetCurrentHash();

            var builder = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // Each hash byte becomes two lowercase hex digits, so the 4-byte CRC-32 always
                // gives an 8-character string.
                builder.Append(hash[i].ToString("x2"));
            }

            Crc32.Reset();

            return builder.ToString(); 
        }
    }
}
