/*
 * Declares the write operations for business glossaries: creating and renaming glossaries,
 * inserting, updating, moving and deleting terms and term types, adjusting glossary feedback data,
 * and saving term relationships and data links. Every member takes an optional DbTransaction that
 * defaults to null, so several calls can share one transaction when the same object is passed to
 * each.
 */
using static Brivitro.Data.Base.Commands.Parameters.Delegates.ProgressSupport;
using Brivitro.Model.Data.BusinessGlossary;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.BusinessGlossaries
{
    public interface IBusinessGlossariesCommands
    {
        int? InsertBusinessGlossary(string title, DbTransaction transaction = null);
        /// <summary>
        /// Takes only the documentation id and no name value.
        /// </summary>
        void UpdateBusinessGlossaryName(int? documentationId, DbTransaction transaction = null);
        int? InsertTerm(int documentationId, int? typeId, int? parentId, string title, DbTransaction transaction = null);
        /// <summary>
        /// Adds description and descriptionPlain to the inputs of InsertTerm; typeId and parentId
        /// are nullable in both methods.
        /// </summary>
        int? InsertTermWithDescription(int documentationId, int? typeId, int? parentId, string title, string description, string descriptionPlain, DbTransaction transaction = null);
        void UpdateTerm(TermObject termObject, DbTransaction transaction = null);
        /// <summary>
        /// Takes one value and one field name for a list of ids, whereas the single-term form takes
        /// field-name and value pairs for one id.
        /// </summary>
        void BulkCopyTermsUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null);
        void BulkCopyTermsUpdateSingleTerm(int id, Dictionary<string, object> keyValuePairs, DbTransaction transaction = null);
        void UpdateTermTitle(int termId, string title, DbTransaction transaction = null);
        int? InsertTermType(string title, int? iconId, DbTransaction transaction = null);
        void IncreaseBusinessGlossaryFeedbackData(int bgId, Model.Data.FeedbackWidgetData.BaseFeedbackWidgetDataObject feedbackData, DbTransaction transaction = null);
        void DecreaseBusinessGlossaryFeedbackData(int bgId, Model.Data.FeedbackWidgetData.BaseFeedbackWidgetDataObject feedbackData, DbTransaction transaction = null);        
        void DeleteTerms(Base.Commands.Parameters.Types.Term[] terms, DbTransaction transaction = null);
        void DeleteTermsCE(Base.Commands.Parameters.Types.Term[] terms, DbTransaction transaction = null);
        void ChangeTermParent(int objectId, int? newDocumentationId, int? newParentId, DbTransaction transaction = null);
        /// <summary>
        /// Selects terms by their current parent rather than by term id, unlike ChangeTermParent
        /// above.
        /// </summary>
        void ChangeTermsParent(int? currentParentId, int? newDocumentationId, int? newParentId, DbTransaction transaction = null);

        /// <summary>
        /// The relationship and data link overloads differ only in the element type of the
        /// sequence, and only the relationship overloads return a bool.
        /// </summary>
        bool ProcessSavingTermsRelationships(IEnumerable<TermObjectWithRelationshipExtended> items, DbTransaction transaction = null);
        bool ProcessSavingTermsRelationships(IEnumerable<TermRelationshipObjectExtended> items, DbTransaction transaction = null);
        void ProcessSavingDataLinks(IEnumerable<ObjectWithDataLinkExtended> items, DbTransaction transaction = null);
        void ProcessSavingDataLinks(IEnumerable<DataLinkObjectExtended> items, DbTransaction transaction = null);
        void ProcessSavingDataLinks(IEnumerable<TermObjectWithLinkExtended> items, DbTransaction transaction = null);

        bool InsertDataLinkIfNotExist(DataLinkObjectBase item, DbTransaction transaction = null);
    }
}
