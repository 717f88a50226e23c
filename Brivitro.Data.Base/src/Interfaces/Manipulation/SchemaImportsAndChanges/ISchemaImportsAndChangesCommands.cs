/*
 * Declares the writes that record schema updates and set descriptions on schema elements, each
 * found by an update id. The description setters for tables, columns, relations, relation columns,
 * unique constraints and their columns, triggers, procedures, parameters and schema updates all
 * share one shape: the id, the new text, and two out parameters that report who set the
 * description and when. SetEnabled stands apart, taking just a bool with no id.
 */
using System;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.SchemaImportsAndChanges
{
    public interface ISchemaImportsAndChangesCommands
    {
        /// <summary>
        /// Returns a nullable int, so a caller must check it before using it as an update id.
        /// </summary>
        int? InsertSchemaUpdate(Commands.Parameters.Types.SchemaUpdate schemaUpdate, DbTransaction transaction = null);

        void UpdateObjectChanges(int updateId, DbTransaction transaction = null);

        /// <summary>
        /// descriptionBy and descriptionDate are out parameters, so an implementation must assign
        /// both before returning; the date is nullable and may come back empty.
        /// </summary>
        void UpdateTableDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);

        void UpdateColumnDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);

        void UpdateRelationDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);

        void UpdateRelationColumnDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);

        void UpdateUniqueConstraintDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);

        void UpdateUniqueConstraintColumnDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);

        void UpdateTriggerDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);

        void UpdateProcedureDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);

        void UpdateParameterDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);

        void UpdateSchemaUpdateDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);

        void SetEnabled(bool enabled, DbTransaction transaction = null);
    }
}
