/*
 * Declares the common contract for action and function objects: an array of items plus a method
 * name.
 */
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Support.Actions.Base
{
    public interface IInvokeable
    {
        object[] Items { get; }
        string GetMethodName();
    }
}
