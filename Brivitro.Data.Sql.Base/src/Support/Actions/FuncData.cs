/*
 * Keeps a function of one item and a transaction together with the items to call it on, so the
 * result for any item can be computed on demand by its index.
 */
using System.Data.Common;
using Brivitro.Data.Sql.Base.Support.Actions.Base;

namespace Brivitro.Data.Sql.Base.Support.Actions;

public class FuncData<T, Result> : IFunctionable<Result>, IInvokeable
{
    public FuncData(System.Func<T, DbTransaction, Result> function, object[] items)
    {
        Function = function;
        Items = items;
    }

    public FuncData(System.Func<T, DbTransaction, Result> function, T item)
    {
        Function = function;
        Items = new object[1];
        Items[0] = item;
    }

    public System.Func<T, DbTransaction, Result> Function { get; protected set; }
    public object[] Items { get; protected set; }

    public Result InvokeAction(int index, DbTransaction transaction)
    {
        // Each call casts the stored object back to T, so an item of another type fails here
        // rather than at construction.
        return Function((T)Items[index], transaction);
    }

    public string GetMethodName()
    {
        return Function.Method.Name;
    }
}
