namespace Brivitro.DataSources.DbConnection.Support.Actions
{
    using Brivitro.DataSources.DbConnection.Support.Actions.Base;
    using System;
    using System.Data.Common;

    /// <summary>
    /// Define action to invoke.
    /// </summary>
    public class ActionData<T> : IActionable, IInvokeable
    {
        /// <summary> Constructor for actions with multiple T items.</summary>
        /// <param name="action">Action to execute which uses single T item as param. Second param is transaction needed for SQL operations performaned in code.</param>
        /// <param name="items">List of T items as objects.</param>
        public ActionData(Action<T, DbTransaction> action, object[] items)
        {
            // The array is kept by reference, not copied; later changes by the caller are seen
            // when invoked.
            this.Action = action;
            this.Items = items;
        }

        /// <summary> Constructor for actions with single T items.</summary>
        /// <param name="action">Action to execute.</param>
        /// <param name="item">Single T item as object.</param>
        public ActionData(Action<T, DbTransaction> action, T item)
        {
            this.Action = action;
            this.Items = new object[1];
            this.Items[0] = item;
        }

        /// <summary>
        /// Action object to execute using T item as parameter.
        /// </summary>
        public Action<T, DbTransaction> Action { get; protected set; }
        /// <summary>
        /// List of input items as objects, each must be cast to type T before use.
        /// </summary>
        public object[] Items { get; protected set; }

        /// <summary>
        /// index must lie within Items; the same transaction is passed through to every invocation.
        /// </summary>
        public void InvokeAction(int index, DbTransaction transaction)
        {
            this.Action((T)this.Items[index], transaction);
        }

        /// <summary>
        /// Name of the delegate target method; for lambdas this is a compiler-generated name.
        /// </summary>
        public string GetMethodName()
        {
            return Action.Method.Name;
        }
    }

    /// <summary>
    /// Define action to invoke with second parameter shared by all actions (eg. parameters).
    /// </summary>
    public class ActionDataWithCommonParam<P, T> : IActionable, IInvokeable
    {
        /// <summary> Constructor for actions with multiple T items and single common parameter.</summary>
        /// <param name="action">Action to execute which uses single T item as param and parameter with single common parameter as second param. Third param is transaction needed for SQL operations performaned in code.</param>
        /// <param name="commonParam">Single common parameter shared for all actions.</param>
        /// <param name="items">List of T items as objects.</param>
        public ActionDataWithCommonParam(Action<P, T, DbTransaction> action, P commonParam, object[] items)
        {
            this.Action = action;
            this.Items = items;
            this.CommonParam = commonParam;
        }

        /// <summary> Constructor for actions with single T items and single common parameter.</summary>
        /// <param name="action">Action to execute which uses single T item as param and parameter with single common parameter as second param. Third param is transaction needed for SQL operations performaned in code.</param>
        /// <param name="commonParam">Single common parameter shared for all actions.</param>
        /// <param name="item">Single T item as object.</param>
        public ActionDataWithCommonParam(Action<P, T, DbTransaction> action, P commonParam, T item)
        {
            this.Action = action;
            this.Items = new object[1];
            this.Items[0] = item;
            this.CommonParam = commonParam;
        }

        /// <summary>
        /// Action object to execute using T item as parameter.
        /// </summary>
        public Action<P, T, DbTransaction> Action { get; protected set; }
        /// <summary>
        /// List of input items as objects, each must be cast to type T before use.
        /// </summary>
        public object[] Items { get; protected set; }
        /// <summary>
        /// Single common parameter shared for all actions.
        /// </summary>
        public P CommonParam { get; protected set; }

        /// <summary>
        /// CommonParam is shared by all items, so changes the action makes to a reference-type
        /// parameter are seen by later items.
        /// </summary>
        public void InvokeAction(int index, DbTransaction transaction)
        {
            this.Action(this.CommonParam, (T)this.Items[index], transaction);
        }

        public string GetMethodName()
        {
            return Action.Method.Name;
        }
    }

    /// <summary>
    /// Define function to invoke.
    /// </summary>
    public class FuncData<T, Result> : IFunctionable<Result>, IInvokeable
    {
        /// <summary> Constructor for functions with multiple T items.</summary>
        /// <param name="function">Function to execute which uses single T item as param and returns Result. Second param is transaction needed for SQL operations performaned in code.</param>
        /// <param name="items">List of T items as objects.</param>
        public FuncData(Func<T, DbTransaction, Result> function, object[] items)
        {
            this.Function = function;
            this.Items = items;
        }

        /// <summary> Constructor for functions with single T items.</summary>
        /// <param name="function">Function to execute.</param>
        /// <param name="item">Single T item as object.</param>
        public FuncData(Func<T, DbTransaction, Result> function, T item)
        {
            this.Function = function;
            this.Items = new object[1];
            this.Items[0] = item;
        }

        /// <summary>
        /// Function object to execute using T item as parameter.
        /// </summary>
        public Func<T, DbTransaction, Result> Function { get; protected set; }
        /// <summary>
        /// List of input items as objects, each must be cast to type T before use.
        /// </summary>
        public object[] Items { get; protected set; }

        /// <summary>
        /// The cast to T happens per call, so a mismatched item fails only when its index is
        /// invoked.
        /// </summary>
        public Result InvokeAction(int index, DbTransaction transaction)
        {
            return this.Function((T)this.Items[index], transaction);
        }

        public string GetMethodName()
        {
            return Function.Method.Name;
        }
    }

    /// <summary>
    /// Define function to invoke with second parameter shared by all functions (eg. parameters).
    /// </summary>
    public class FuncDataWithCommonParam<P, T, Result> : IFunctionable<Result>, IInvokeable
    {
        /// <summary> Constructor for functions with multiple T items and single common parameter.</summary>
        /// <param name="function">Function to execute which uses single T item as param and parameter with single common parameter as second param with result Result. Third param is transaction needed for SQL operations performaned in code.</param>
        /// <param name="commonParam">Single common parameter shared for all actions.</param>
        /// <param name="items">List of T items as objects.</param>
        public FuncDataWithCommonParam(Func<P, T, DbTransaction, Result> function, P commonParam, object[] items)
        {
            this.Function = function;
            this.Items = items;
            this.CommonParam = commonParam;
        }

        /// <summary> Constructor for functions with single T items and single common parameter.</summary>
        /// <param name="function">Function to execute which uses single T item as param and parameter with single common parameter as second param with result Result. Third param is transaction needed for SQL operations performaned in code.</param>
        /// <param name="commonParam">Single common parameter shared for all actions.</param>
        /// <param name="item">Single T item as object.</param>
        public FuncDataWithCommonParam(Func<P, T, DbTransaction, Result> function, P commonParam, T item)
        {
            this.Function = function;
            this.Items = new object[1];
            this.Items[0] = item;
            this.CommonParam = commonParam;
        }

        /// <summary>
        /// Function object to execute using T item as parameter.
        /// </summary>
        public Func<P, T, DbTransaction, Result> Function { get; protected set; }
        /// <summary>
        /// List of input items as objects, each must be cast to type T before use.
        /// </summary>
        public object[] Items { get; protected set; }
        /// <summary>
        /// Single common parameter shared for all actions.
        /// </summary>
        public P CommonParam { get; protected set; }

        /// <summary>
        /// Argument order is CommonParam, then the item, then the transaction.
        /// </summary>
        public Result InvokeAction(int index, DbTransaction transaction)
        {
            return this.Function(this.CommonParam, (T)this.Items[index], transaction);
        }

        public string GetMethodName()
        {
            return Function.Method.Name;
        }
    }
}
