/*
 * Declares the one V6_0_2 schema step, which adds source id columns.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V6_0_2.Definition
{
    public interface IDefinitionCommands
    {
        void AddSourceIdColumns(DbTransaction transaction = null);
    }
}
