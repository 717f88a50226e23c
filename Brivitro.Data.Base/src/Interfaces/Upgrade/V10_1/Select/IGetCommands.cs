/*
 * Declares the 10.1 query that returns the alter-identity command data as a DataTable.
 */
using System.Data;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V10_1.Select
{
    public interface IGetCommands
    {
        DataTable GetAlterIdentityCommand(DbTransaction transaction = null);
    }
}
