/*
 * Binds an action to one shared first argument and a set of items, so the action can run for any
 * single item under a given transaction.
 */
using System.Data.Common;
using Brivitro.Data.Sql.Base.Support.Actions.Base;

namespace Brivitro.Data.Sql.Base.Support.Actions
{
    public class ActionDataWithCommonParam<P, T> : IActionable, IInvokeable
    {
        public ActionDataWithCommonParam(System.Action<P, T, DbTransaction> action, P commonParam, object[] items)
        {
            Action = action;
            Items = items;
            CommonParam = commonParam;
        }

        public ActionDataWithCommonParam(System.Action<P, T, DbTransaction> action, P commonParam, T item)
        {
            Action = action;
            // A single item is wrapped in a one-element array, so InvokeAction(0, ...) runs it.
            Items = new object[1];
            Items[0] = item;
            CommonParam = commonParam;
        }

        public System.Action<P, T, DbTransaction> Action { get; protected set; }
        public object[] Items { get; protected set; }
        public P CommonParam { get; protected set; }


        public void InvokeAction(int index, DbTransaction transaction)
        {
            // Items are held as object and cast back to T on each call, so an item of another type
            // throws InvalidCastException here, and an index outside Items throws
            // IndexOutOfRangeException.
            Action(CommonParam, (T)Items[index], transaction);
        }

        public string GetMethodName()
        {
            return Action.Method.Name;
        }
    }
}
