/*
 * Builds one schema-upgrade step object for each version from 5.1 to 10.3. Every step is typed to
 * the same connection class and gets the same database type and connection string. The constructor
 * creates all the steps at once, even if a caller later runs only one of them. Callers reach the
 * steps through the base class properties, typed to each version's base class.
 */
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Commands.Upgrade;
using Brivitro.Data.Tools;
using System.Data.Common;

namespace Brivitro.Data.Commands
{
    public class UpgradeCommandsSet<ConnectionType> : UpgradeCommandsSetBase where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// The connection type must be a DbConnection with a public parameterless constructor, the
        /// same constraint that CommandsSet uses.
        /// </summary>
        public UpgradeCommandsSet(DatabaseType databaseType, string connectionString)
        {
            // Steps are created in ascending version order, matching the property order declared
            // in the base class.
            V5_1 = new V5_1<ConnectionType>(databaseType, connectionString);
            V5_2 = new V5_2<ConnectionType>(databaseType, connectionString);
            V6_0 = new V6_0<ConnectionType>(databaseType, connectionString);
            V6_0_1 = new V6_0_1<ConnectionType>(databaseType, connectionString);
            V6_0_2 = new V6_0_2<ConnectionType>(databaseType, connectionString);
            V6_0_3 = new V6_0_3<ConnectionType>(databaseType, connectionString);
            V6_1 = new V6_1<ConnectionType>(databaseType, connectionString);
            V7_0 = new V7_0<ConnectionType>(databaseType, connectionString);
            V7_1 = new V7_1<ConnectionType>(databaseType, connectionString);
            V7_2 = new V7_2<ConnectionType>(databaseType, connectionString);
            V7_2_2 = new V7_2_2<ConnectionType>(databaseType, connectionString);
            V7_3 = new V7_3<ConnectionType>(databaseType, connectionString);
            V7_4 = new V7_4<ConnectionType>(databaseType, connectionString);
            V7_5 = new V7_5<ConnectionType>(databaseType, connectionString);
            V8_0 = new V8_0<ConnectionType>(databaseType, connectionString);
            V8_1 = new V8_1<ConnectionType>(databaseType, connectionString);
            V8_2 = new V8_2<ConnectionType>(databaseType, connectionString);
            V9_1 = new V9_1<ConnectionType>(databaseType, connectionString);
            V10_0 = new V10_0<ConnectionType>(databaseType, connectionString);
            V10_1 = new V10_1<ConnectionType>(databaseType, connectionString);
            V10_2 = new V10_2<ConnectionType>(databaseType, connectionString);
            V10_3 = new V10_3<ConnectionType>(databaseType, connectionString);
        }
    }
}
