/*
 * Extends the common contract with an invocation that takes an index and a DbTransaction and
 * returns nothing.
 */
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Support.Actions
{
    public interface IActionable : Base.IInvokeable
    {
        void InvokeAction(int index, DbTransaction transaction);
    }
}
