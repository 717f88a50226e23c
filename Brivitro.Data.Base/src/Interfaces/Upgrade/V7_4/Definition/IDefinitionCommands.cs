/*
 * Declares seven schema steps, each taking an optional transaction that is null when omitted. The
 * interface fixes no order, so callers decide the sequence in which the tables, column and indexes
 * are created.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V7_4.Definition
{
    public interface IDefinitionCommands
    {
        void AddTermVisibilityCustomFieldsTableColumn(DbTransaction transaction = null);
        void CreateGlossaryTermTypesTable(DbTransaction transaction = null);
        void CreateGlossaryTermsTable(DbTransaction transaction = null);
        void CreateGlossaryMappingsTable(DbTransaction transaction = null);
        void CreateGlossaryTermRelationshipTypesTable(DbTransaction transaction = null);
        void CreateGlossaryTermRelationshipsTable(DbTransaction transaction = null);
        void CreateBusinessGlossaryIndexes(DbTransaction transaction = null);
    }
}
