/*
 * Like IActionable, but returns one result per item index, and CommandsBase collects these results
 * into a list.
 */
using Brivitro.DataSources.DbConnection.Support.Actions.Base;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Support.Actions
{
    public interface IFunctionable<Result> : IInvokeable
    {
        Result InvokeAction(int index, DbTransaction transaction);
    }
}
