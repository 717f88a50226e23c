using Brivitro.Model.Data.Progress;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.Progress
{
    /// <summary>
    /// Reads documentation progress rows, either for whole pages or for one object, module, table,
    /// view or term. Custom-field variants take fieldName together with fieldNameToJoin, except the
    /// term variant, which takes only fieldName. Parameter names are not uniform:
    /// GetProgressForViewCustomField uses objectIt and transacion, and
    /// GetProgressForObjectCustomField uses transacion. Named-argument calls must use those
    /// spellings exactly. Every transaction argument is optional and defaults to null.
    /// </summary>
    public interface IProgressCommands
    {
        /// <summary>
        /// Gets data for objects' progress page
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ProgressWithIdAndTypeObject> GetProgress(DbTransaction transaction = null);
        /// <summary>
        /// Gets data for tables, views and columns progress page
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ProgressWithIdAndTypeObject> GetProgressForTablesViewsAndColumns(DbTransaction transaction = null);
        /// <summary>
        /// Gets data for custom fields progress page
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ProgressWithIdAndTypeObject> GetProgressForCustomField(string fieldName, string fieldNameToJoin, DbTransaction transaction = null);
        /// <summary>
        /// Gets single procedure info
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="objectType"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ProgressObject> GetProgressForProcedure(int objectId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null);
        /// <summary>
        /// Gets single module info
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ProgressObject> GetProgressForModule(int objectId, DbTransaction transaction = null);
        /// <summary>
        /// Gets single table info
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="objectType"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ProgressObject> GetProgressForTable(int objectId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null);
        /// <summary>
        /// Gets asingle columns, views and tables info
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ProgressObject> GetSingleTableViewAndColumnsProgress(int objectId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null);
        /// <summary>
        /// Gets a single table's progress on custom field
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ProgressObject> GetProgressForTableCustomField(int objectId, string fieldName, string fieldNameToJoin, DbTransaction transaction = null);
        /// <summary>
        /// Gets a single module's progress on custom field
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ProgressObject> GetProgressForModuleCustomField(int objectId, string fieldName, string fieldNameToJoin, DbTransaction transaction = null);
        /// <summary>
        /// Gets a single view's progress on custom field
        /// </summary>
        /// <param name="objectIt"></param>
        /// <param name="transacion"></param>
        /// <returns></returns>
        List<ProgressObject> GetProgressForViewCustomField(int objectIt, string fieldName, string fieldNameToJoin, DbTransaction transacion = null);
        /// <summary>
        /// Gets a single objects' progress on custom field
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="transacion"></param>
        /// <returns></returns>
        List<ProgressObject> GetProgressForObjectCustomField(int objectId, string fieldName, string fieldNameToJoin, DbTransaction transacion = null);
        /// <summary>
        /// Gets a single objects' progress on custom field
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ProgressObject> GetProgressForProcedureCustomField(int objectId, SharedObjectTypeEnum.ObjectType? objectType, string fieldName, string fieldNameToJoin, DbTransaction transaction = null);
        /// <summary>
        /// Gets a single view's progress. Unlike GetProgressForTable it takes no objectType, so the
        /// caller only supplies the view id and an optional transaction.
        /// </summary>
        List<ProgressObject> GetProgressForView(int objectId, DbTransaction transaction = null);


        /// <summary>
        /// Vrati progress pre term
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ProgressObject> GetProgressForTerm(int objectId, DbTransaction transaction = null);

        /// <summary>
        /// Vrati progress pre term, ale pre dany custom field
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="fieldName"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ProgressObject> GetProgressForTermCustomField(int objectId, string fieldName, DbTransaction transaction = null);
    }
}
