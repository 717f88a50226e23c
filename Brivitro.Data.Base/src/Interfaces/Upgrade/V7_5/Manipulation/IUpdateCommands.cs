/*
 * Declares the V7_5 data steps that insert classificator, rule and mask rows and record a
 * version-with-release row.
 */
using System.Data.Common;
namespace Brivitro.Data.Base.Interfaces.Upgrade.V7_5.Manipulation;

public interface IUpdateCommands
{
	void InsertClassificatorsValues(DbTransaction transaction = null);
	void InsertClassificatorRulesValues(DbTransaction transaction = null);
	void InsertClassificatorMasksValues(DbTransaction transaction = null);

	/// <summary>
	/// Unlike the insert methods, this and the next method give the transaction no default, so
	/// every call must pass it explicitly, even if it is null.
	/// </summary>
	void AddVersionWithReleaseRow(DbTransaction transaction);
	void SetVersionWithReleaseAsStable(DbTransaction transaction);
}
