/*
 * Declares the V8_0 version-row steps; neither gives its transaction argument a default.
 */
using System.Data.Common;
namespace Brivitro.Data.Base.Interfaces.Upgrade.V8_0.Manipulation;

public interface IUpdateCommands
{
	void AddVersionWithReleaseRow(DbTransaction transaction);
	void SetVersionWithReleaseAsStable(DbTransaction transaction);
}
