/*
 * Pairs an action that takes an item and a DbTransaction with the items to run it on, so a caller
 * can invoke it by index inside a transaction and read the target method's name.
 */
using Brivitro.Data.Sql.Base.Support.Actions.Base;
using System;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Support.Actions
{
    public class ActionData<T> : IActionable, IInvokeable
    {
        public ActionData(Action<T, DbTransaction> action, object[] items)
        {
            Action = action;
            Items = items;
        }

        public ActionData(Action<T, DbTransaction> action, T item)
        {
            Action = action;
            Items = new object[1];
            Items[0] = item;
        }

        public Action<T, DbTransaction> Action { get; protected set; }

        public object[] Items { get; protected set; }

        public void InvokeAction(int index, DbTransaction transaction)
        {
            // The item is cast back to T, so an item of another type throws InvalidCastException.
            Action((T)Items[index], transaction);
        }

        public string GetMethodName()
        {
            return Action.Method.Name;
        }
    }
}
