/*
 * Declares queries that return menu objects for one or several databases, and id-with-type lists
 * of objects related to a procedure, view or process. Every member ends with an optional
 * DbTransaction that defaults to null.
 */
using Brivitro.Model.Data.Common.Objects;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.ObjectBrowser
{
    public interface IObjectBrowserCommands
    {
        /// <summary>
        /// Both parameters are optional, so this and the next member can be called with no
        /// arguments.
        /// </summary>
        List<ObjectForMenuObject> GetObjectsByDatabaseId(int? databaseId = null, DbTransaction transaction = null);
        List<ObjectForMenuObject> GetObjectsByDatabaseIDs(List<int> databaseIDs = null, DbTransaction transaction = null);
        List<ObjectIdWithType> GetObjectRelatedObjectsByProcedureId(int procedureId, DbTransaction transaction = null);
        List<ObjectIdWithType> GetObjectRelatedObjectsByViewId(int viewId, DbTransaction transaction = null);
        List<ObjectIdWithType> GetObjectRelatedTableIDsByProcessScript(int processId, DbTransaction transaction = null);
    }
}
