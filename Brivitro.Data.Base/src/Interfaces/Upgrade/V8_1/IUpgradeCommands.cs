/*
 * Declares the single V8_1 Upgrade entry point, whose DbTransaction is optional.
 */
using System.Data.Common;
namespace Brivitro.Data.Base.Interfaces.Upgrade.V8_1;

public interface IUpgradeCommands
{
	void Upgrade(DbTransaction transaction = null);
}
