/*
 * Declares the V7_5 steps that add custom field columns and create the classificator, rule and
 * mask tables, each with an optional DbTransaction defaulting to null.
 */
using System.Data.Common;
namespace Brivitro.Data.Base.Interfaces.Upgrade.V7_5.Definition;

public interface IDefinitionCommands
{
	void AddCustomFieldColumns(DbTransaction transaction = null);
	void CreateClassificatorsTable(DbTransaction transaction = null);
	void CreateClassificatorRulesTable(DbTransaction transaction = null);
	void CreateClassificatorMasksTable(DbTransaction transaction = null);
}
