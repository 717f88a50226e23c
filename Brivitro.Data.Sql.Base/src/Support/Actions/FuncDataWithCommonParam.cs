/*
 * Binds a function to one shared first argument and a set of items, and returns the function's
 * result for the item picked by index.
 */
using System.Data.Common;
using Brivitro.Data.Sql.Base.Support.Actions.Base;

namespace Brivitro.Data.Sql.Base.Support.Actions;

public class FuncDataWithCommonParam<P, T, Result> : IFunctionable<Result>, IInvokeable
{
    public FuncDataWithCommonParam(System.Func<P, T, DbTransaction, Result> function, P commonParam, object[] items)
    {
        Function = function;
        // The caller's array is kept by reference, so later changes to it are seen by
        // InvokeAction.
        Items = items;
        CommonParam = commonParam;
    }

    public FuncDataWithCommonParam(System.Func<P, T, DbTransaction, Result> function, P commonParam, T item)
    {
        Function = function;
        // The single-item constructor stores the item in a one-element array, so index 0 is its
        // only valid index.
        Items = new object[1];
        Items[0] = item;
        CommonParam = commonParam;
    }

    public System.Func<P, T, DbTransaction, Result> Function { get; protected set; }
    public object[] Items { get; protected set; }
    public P CommonParam { get; protected set; }

    public Result InvokeAction(int index, DbTransaction transaction)
    {
        return Function(CommonParam, (T)Items[index], transaction);
    }

    public string GetMethodName()
    {
        return Function.Method.Name;
    }
}
