using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace Brivitro.SQLServerExpressInstaller.Data
{
    /// <summary>
    /// Checks of what the user types before a SQL Server Express instance is installed, and the password of the
    /// login created for the portal.
    /// </summary>
    public static class ValidationHelpers
    {
        private const string Upper = "ABCDEFGHJKLMNPQRSTUVWXYZ";
        private const string Lower = "abcdefghijkmnopqrstuvwxyz";
        private const string Digits = "23456789";
        private const string Symbols = "!#$%*+-=?@_";

        /// <summary>
        /// SQL Server's strong password policy: at least 8 characters and three of the four kinds (upper case, lower
        /// case, digit, symbol).
        /// </summary>
        public static bool ValidatePassword(string password, out string errorMessage)
        {
            errorMessage = null;
            if (string.IsNullOrEmpty(password))
            {
                errorMessage = "The password cannot be empty.";
                return false;
            }
            if (password.Length < 8)
            {
                errorMessage = "The password must be at least 8 characters long.";
                return false;
            }
            if (password.Length > 128)
            {
                errorMessage = "The password cannot be longer than 128 characters.";
                return false;
            }
            var kinds = new[]
            {
                password.Any(char.IsUpper), password.Any(char.IsLower), password.Any(char.IsDigit),
                password.Any(c => !char.IsLetterOrDigit(c))
            }.Count(k => k);
            if (kinds < 3)
            {
                errorMessage = "The password must contain characters of three of these kinds: upper case letters, lower case letters, digits and symbols.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// SQL Server instance name rules: 1 to 16 characters, starting with a letter, underscore or ampersand,
        /// then letters, digits, underscore, dollar sign or ampersand; not a reserved name; not already used on this machine.
        /// </summary>
        public static bool ValidateInstanceName(string instanceName, IEnumerable<string> localServers, out string message)
        {
            message = null;
            if (string.IsNullOrWhiteSpace(instanceName))
            {
                message = "The instance name cannot be empty.";
                return false;
            }
            if (instanceName.Length > 16)
            {
                message = "The instance name cannot be longer than 16 characters.";
                return false;
            }
            if (!Regex.IsMatch(instanceName, @"^[A-Za-z_&][A-Za-z0-9_$&]*$"))
            {
                message = "The instance name must start with a letter and may contain only letters, digits, '_', '$' and '&'.";
                return false;
            }
            var reserved = new[] { "DEFAULT", "MSSQLSERVER", "SERVER" };
            if (reserved.Contains(instanceName.ToUpperInvariant()))
            {
                message = $"'{instanceName}' is a reserved name and cannot be used as an instance name.";
                return false;
            }
            var taken = (localServers ?? Enumerable.Empty<string>())
                .Select(s => s?.Split('\\').Last())
                .Any(s => string.Equals(s, instanceName, StringComparison.OrdinalIgnoreCase));
            if (taken)
            {
                message = $"An instance named '{instanceName}' already exists on this machine.";
                return false;
            }
            return true;
        }

        /// <summary>A random 20-character password meeting the strong password policy (all four kinds present).</summary>
        public static string GenerateRandomPassword()
        {
            var all = Upper + Lower + Digits + Symbols;
            var chars = new List<char> { Pick(Upper), Pick(Lower), Pick(Digits), Pick(Symbols) };
            while (chars.Count < 20)
            {
                chars.Add(Pick(all));
            }
            return new string(chars.OrderBy(_ => Next(int.MaxValue)).ToArray());
        }

        private static char Pick(string set) => set[Next(set.Length)];

        private static int Next(int maxExclusive)
        {
            var bytes = new byte[4];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytes);
            }
            return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)maxExclusive);
        }
    }
}
