/*
 * Declares four read queries with optional transactions. Three of them match the delegate types in
 * the update interface: the repeated-terms query, the documentation ids and the schema count. They
 * can be passed there as method groups.
 */
using Brivitro.Data.Base.Commands.Parameters;
using Brivitro.Data.Base.Commands.Results;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V8_2.Select
{
    /// <summary>
    /// Defines commands for reading data. (SELECT)
    /// </summary>
    public interface IGetCommands
    {
        List<TermIdTitle> GetRepeatedGlossaryTerms(DbTransaction transaction = null);
        int? GetGlossaryTermRelationshipTypeId(string customFieldClassCode, DbTransaction transaction = null);
        IEnumerable<int> GetDocumentationIds(DbTransaction transaction = null);
        int GetDocumenationSchemasCount(int documentationId, DbTransaction transaction = null);
    }
}
