/*
 * Declares one synchronization check for a named, typed object in a schema and database, returning
 * its outcome as a ValueResult of string.
 */
using System;
using System.Data.Common;
using Brivitro.Data.Base.Commands.Results;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Checking
{
    public interface ICheckingCommands
    {
        ValueResult<string> CheckSynchronization(string name, string schema, string objectType,
            int databaseId, DateTime? dbmsModifyDate, DbTransaction transaction = null);
    }
}
