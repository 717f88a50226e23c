/*
 * Declares the single V7_5 Upgrade entry point, whose DbTransaction is optional.
 */
using System.Data.Common;
namespace Brivitro.Data.Base.Interfaces.Upgrade.V7_5;

public interface IUpgradeCommands
{
	void Upgrade(DbTransaction transaction = null);
}
