/*
 * Declares the V8_0 schema steps that add or alter columns, each with an optional DbTransaction
 * defaulting to null.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V8_0.Definition;

public interface IDefinitionCommands
{
    void AddTriggerSubtypeColumn(DbTransaction transaction = null);
    void AlterNameColumnInDatabasesTable(DbTransaction transaction = null);
    void AddInstanceIdentificatonColumns(DbTransaction transaction = null);
    void AlterConnectionDatabaseNameColumnInSchamaUpdatesTable(DbTransaction transaction = null);
}
