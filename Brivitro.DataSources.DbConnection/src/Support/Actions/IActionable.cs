/*
 * Work that runs once per item index inside a caller's transaction and returns no result;
 * CommandsBase calls it for every index in Items.
 */
using Brivitro.DataSources.DbConnection.Support.Actions.Base;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Support.Actions
{
    public interface IActionable : IInvokeable
    {
        void InvokeAction(int index, DbTransaction transaction);
    }
}
