/*
 * Declares the read side of schema change tracking: a documentation report query filtered by many
 * optional criteria, and a check of whether tracking is enabled. Both accept an optional
 * transaction.
 */
using Brivitro.Model.Data.SchemaChangeTracking;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.SchemaChangeTracking
{
    public interface ISchemaChangeTrackingCommands
    { 
        List<SchemaChangeTrackingObject> GetDocumentationReport(int? documentationId, int? moduleId,
            string objectType, int? objectId, string objectSchema, string objectName,
            System.DateTime? dateFrom, System.DateTime? dateTo, bool lastChangeOnly, DbTransaction transaction = null);    
        bool CheckIfEnabled(DbTransaction transaction = null);    
    }
}
