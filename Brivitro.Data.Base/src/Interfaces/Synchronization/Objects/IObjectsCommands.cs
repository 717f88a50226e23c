/*
 * Declares two commands with identical parameters (object id, nullable server time, object type,
 * update id) that set synchronization statuses or synchronize an object delete, each returning an
 * int.
 */
using System;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Objects
{
    public interface IObjectsCommands
    {
        int SetSynchronizationStatuses(int objectId, DateTime? serverTime, string objectType, int updateId,
            DbTransaction transaction = null);

        int SynchronizeObjectDelete(int objectId, DateTime? serverTime, string objectType, int updateId,
            DbTransaction transaction = null);
    }
}
