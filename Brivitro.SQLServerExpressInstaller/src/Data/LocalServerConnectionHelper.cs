using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace Brivitro.SQLServerExpressInstaller.Data
{
    /// <summary>The SQL Server instances installed on this machine.</summary>
    public static class LocalServerConnectionHelper
    {
        private const string InstancesKey = @"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL";

        /// <summary>
        /// Names as "MACHINE\INSTANCE" (the default instance as "MACHINE"), read from the registry where SQL Server
        /// setup records its instances; an empty list where nothing is recorded.
        /// </summary>
        public static List<string> GetLocalServers()
        {
            var result = new List<string>();
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(InstancesKey))
                {
                    foreach (var name in key?.GetValueNames() ?? new string[0])
                    {
                        result.Add(name.Equals("MSSQLSERVER", StringComparison.OrdinalIgnoreCase)
                            ? Environment.MachineName
                            : $"{Environment.MachineName}\\{name}");
                    }
                }
            }
            catch (Exception)
            {
                // An unreadable registry counts as no recorded instance.
            }
            return result.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }
    }
}
