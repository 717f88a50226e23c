/*
 * Declares two schema steps, each accepting an optional transaction that is null when omitted.
 */
using Brivitro.Data.Base.Commands.Parameters;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V7_3.Definition
{
    public interface IDefinitionCommands
    {
        void AlterPasswordColumnInDatabasesTable(DbTransaction transaction = null);
        void AddSslColumns(DbTransaction transaction = null);
    }
}
