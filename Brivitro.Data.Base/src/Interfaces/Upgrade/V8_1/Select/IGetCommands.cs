using Brivitro.Data.Base.Commands.Parameters;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V8_1.Select
{
    /// <summary>
    /// Defines commands for reading data. (SELECT)
    /// </summary>
    public interface IGetCommands
    {
        /// <summary>
        /// Returns null when no class has the given code.
        /// </summary>
        int? GetCustomFieldClassId(string customFieldClassCode, DbTransaction transaction = null);
    }
}
