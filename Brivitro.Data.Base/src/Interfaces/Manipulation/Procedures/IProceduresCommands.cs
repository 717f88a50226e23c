/*
 * Declares the write operations for procedures: updating a procedure's title, description, modules
 * and custom fields, bulk field updates, adding a procedure to a module or removing it from all
 * modules, deletion, manual insertion and moving procedures to another database. Every member ends
 * with an optional DbTransaction that defaults to null, so a caller can run several of these
 * writes under one transaction it owns. Several operations come in Server and CE forms, and in
 * both update pairs only the Server form also takes a FeedbackWidgetDataObject.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Model.Data.FeedbackWidgetData;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Procedures
{
    public interface IProceduresCommands
    {
        /// <summary>
        /// Takes the whole Procedure object, while UpdateProcedureServer takes id, type, title,
        /// descriptions, module ids and custom fields as separate arguments.
        /// </summary>
        void UpdateProcedureWithCustomFieldsServer(Procedure procedure, FeedbackWidgetDataObject feedbackData, DbTransaction transaction = null);

        void UpdateProcedureWithCustomFieldsCE(Procedure procedure, DbTransaction transaction = null);

        /// <summary>
        /// descriptionSearch is a separate string next to description, and custom fields arrive as
        /// a dictionary keyed by string.
        /// </summary>
        void UpdateProcedureServer(int procedureId, string objectType, string title, string description, string descriptionSearch, int[] modulesIds, Dictionary<string, BaseWithCustomFields.CustomFieldWithValue> customFields, FeedbackWidgetDataObject feedbackData, DbTransaction transaction = null);

        void UpdateProcedureCE(int procedureId, string objectType, string title, string description, string descriptionSearch, int[] modulesIds, Dictionary<string, BaseWithCustomFields.CustomFieldWithValue> customFields, DbTransaction transaction = null);

        void DeleteProcedureFromAllModules(ObjectId item, DbTransaction transaction = null);

        /// <summary>
        /// Takes one value and one field name for a whole list of ids, whereas the single-procedure
        /// variant below takes one id with a dictionary of names to values.
        /// </summary>
        void BulkCopyProcedureUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null);

        void BulkCopyProcedureUpdateSingleProcedureUpdate(int id, Dictionary<string, object> keyValuePairs, DbTransaction transaction = null);

        void InsertProcedureToModule(ObjectIdTypeForModule item, DbTransaction transaction = null);

        /// <summary>
        /// useSuffix comes after the optional transaction, so setting it positionally means passing
        /// a transaction (or null) first, for example (item, null, true).
        /// </summary>
        void UpdateProcedureInformation(ObjectIdTitleDescriptionCustomFields item, DbTransaction transaction = null, bool useSuffix = false);

        void DeleteProcedures(List<int> ids, string objectType, DbTransaction transaction = null);

        void DeleteProceduresCE(List<int> ids, string objectType, DbTransaction transaction = null);

        /// <summary>
        /// The result is a nullable int, so callers have to handle a call that yields no id.
        /// </summary>
        int? InsertManualProcedure(ManualProcedure procedure, bool isProjectFile, DbTransaction transaction = null);

        void UpdateManualProcedure(int procedureId, string schema, string name, string title, string type, string language,
            string definition, string source, DbTransaction transaction = null);

        void UpdateProceduresDatabase(List<int> proceduresIds, int targetDatabaseId, DbTransaction transaction = null);
    }
}
