/*
 * Like the void action contract, but the indexed, transaction-bound invocation returns a value of
 * the generic Result type.
 */
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Support.Actions
{
    public interface IFunctionable<Result> : Base.IInvokeable
    {
        Result InvokeAction(int index, DbTransaction transaction);
    }
}
