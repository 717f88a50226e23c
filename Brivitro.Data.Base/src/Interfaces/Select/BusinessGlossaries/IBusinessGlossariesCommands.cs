/*
 * Declares the reads for business glossaries: glossaries, their terms and term types,
 * relationships between terms, links from terms to data objects, and title checks. Many queries
 * are generic in T, constrained to a base model type with a parameterless constructor, so a caller
 * picks a derived result type and the implementation can create it. Every member accepts an
 * optional DbTransaction defaulting to null.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using Brivitro.Data.Base.Commands.Executing;
using Brivitro.Model.Data.BusinessGlossary;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.FeedbackWidgetData;

namespace Brivitro.Data.Base.Interfaces.Select.BusinessGlossaries
{
    public interface IBusinessGlossariesCommands
    {
        List<BusinessGlossaryObject> GetBusinessGlossaries(int? documentationId, DbTransaction transaction = null);

        /// <summary>
        /// Returns strings rather than numbers, given only a base name.
        /// </summary>
        List<string> GetTitleExistingNumbers(string baseName, DbTransaction transaction = null);

        bool CheckIfTitleExists(string baseName, DbTransaction transaction = null);

        /// <summary>
        /// anyParentId is a separate bool beside the nullable parentId.
        /// </summary>
        List<T> GetTerms<T>(int? documentationId, int? parentId, bool anyParentId, int? termId, string termTitle,
            DbTransaction transaction = null) where T : TermObject, new();

        /// <summary>
        /// termIds is a params array placed after the optional transaction, so passing ids
        /// positionally means putting a transaction or null first, for example (null, 4, 7).
        /// </summary>
        BaseFeedbackWidgetDataObject GetMovedTermsFeedbackData(DbTransaction transaction = null, params int[] termIds);

        /// <summary>
        /// Takes two string arrays of term types, one available and one excluded, plus a withOther
        /// flag.
        /// </summary>
        List<TermDocObject> GetTermsDoc(int databaseId, string[] availableTermTypes, string[] excludedTypes,
            bool withOther, DbTransaction transaction = null);

        List<TermTypeObject> GetTermTypes(DbTransaction transaction = null);

        TermTypeObject GetDefaultTermType(DbTransaction transaction = null);

        List<T> GetTermRelationships<T>(int? termId, DbTransaction transaction = null) where T : TermRelationshipObject, new();

        List<T> GetTermParentChildRelationships<T>(int? termId, DbTransaction transaction = null) where T : TermRelationshipObjectSimple, new();

        List<TermRelationshipTypeObject> GetTermRelationshipTypes(DbTransaction transaction = null);

        List<T> GetTermsAndTermRelationships<T>(int? termId, int? termIdFilter, DbTransaction transaction = null) where T : TermObjectWithRelationshipExtended, new();

        List<T> GetTermsAndTermLinks<T>(int? termId, int? objectId, int? elementId, string objectType, DbTransaction transaction = null) where T : TermObjectWithLink, new();

        /// <summary>
        /// Overload with an objectId; the next overload takes only termId.
        /// </summary>
        List<T> GetDataLinks<T>(int? termId, int? objectId, DbTransaction transaction = null)
            where T : DataLinkObject, new();

        List<T> GetDataLinks<T>(int? termId, DbTransaction transaction = null) where T : DataLinkObject, new();

        /// <summary>
        /// Returns a Task but also has the out parameter command; since a method with an out
        /// parameter cannot be declared async, command is assigned by the time the call returns,
        /// possibly before the task has finished. useSuffix follows the optional transaction.
        /// </summary>
        Task<List<T>> GetObjectsWithDataLinks<T>(int? term_id, string word, bool mapped_only,
            IEnumerable<int> documentationsIds, IEnumerable<string> typesList, int? maxResultsCount, out ICommandExtended command, 
            DbTransaction transaction = null, bool useSuffix = false) where T : ObjectWithDataLink, new();

        List<T> GetLinkableObjects<T>(int? objectId, DbTransaction transaction = null) where T : LinkableObject, new();

        /// <summary>
        /// Returns only int values for the documentation, unlike GetBusinessGlossaries which
        /// returns full objects.
        /// </summary>
        List<int> GetBusinessGlossaryTerms(int? documentationId, DbTransaction transaction = null);
    }
}
