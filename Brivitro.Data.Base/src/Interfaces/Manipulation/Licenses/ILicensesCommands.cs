/*
 * Declares two operations that update a login's host or host date, each optionally joining a
 * caller-supplied transaction.
 */
using System;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Licenses
{
    public interface ILicensesCommands
    {
        int UpdateHost(string login, bool setHost, string host, DbTransaction transaction = null);
        int UpdateHostDate(string login, bool setHost, DateTime? date, DbTransaction transaction = null);
    }
}
