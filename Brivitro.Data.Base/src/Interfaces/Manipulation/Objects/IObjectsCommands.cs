/*
 * Declares write operations for ignored objects, one at a time or in arrays, plus clearing a
 * database's exists flag and marking objects synchronized, each with an optional DbTransaction.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Objects
{
    public interface IObjectsCommands
    {
        void DeleteIgnoredObjects(IgnoredObject[] items, DbTransaction transaction = null);
        void DeleteIgnoredObject(IgnoredObject item, DbTransaction transaction = null);
        void InsertIgnoredObjects(IgnoredObject[] items, DbTransaction transaction = null);
        void InsertIgnoredObject(IgnoredObject item, DbTransaction transaction = null);
        /// <summary>
        /// Acts on a database id rather than on individual objects, unlike the other members.
        /// </summary>
        void ClearExistsFlag(int databaseId, DbTransaction transaction = null);
        void SetObjectsSynchronized(ObjectIdType[] items, DbTransaction transaction = null);
        void SetObjectSynchronized(ObjectIdType item, DbTransaction transaction = null);
    }
}
