/*
 * Common shape of batched transactional work: CommandsBase loops over Items by index and puts
 * GetMethodName into its error messages.
 */
using Brivitro.DataSources.DbConnection.Support.Actions.Base;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Support.Actions.Base
{
    public interface IInvokeable
    {
        object[] Items { get; }

        string GetMethodName();
    }
}
