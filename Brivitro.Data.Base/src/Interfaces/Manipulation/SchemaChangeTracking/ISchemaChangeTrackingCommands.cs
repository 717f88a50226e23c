/*
 * Declares the write side of schema change tracking: inserting a schema update record, refreshing
 * object changes, setting descriptions for each kind of schema object, and switching tracking on
 * or off. Every member takes an optional DbTransaction defaulting to null, so calls can be
 * enlisted in a caller's transaction or made without one.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using System;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.SchemaChangeTracking
{
    public interface ISchemaChangeTrackingCommands
    {
        /// <summary>
        /// The result is a nullable int, so callers must handle the no-value case before using it
        /// where a non-nullable int updateId is required.
        /// </summary>
        int? InsertSchemaUpdate(SchemaUpdate schemaUpdate, DbTransaction transaction = null);
        void UpdateObjectChanges(int updateId, DbTransaction transaction = null);
        /// <summary>
        /// All description setters share this shape: two out values report by whom and when, and
        /// the date is nullable, so it may come back without a value.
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
        void SetEnabled(bool enabled, DbTransaction transaction = null);
    }
}
