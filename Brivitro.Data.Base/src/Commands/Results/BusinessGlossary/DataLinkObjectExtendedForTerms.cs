/*
 * Exposes a term link to navigation and icons from the term's side, with the documentation, id,
 * type and name all taken from the term.
 */
using Brivitro.Data.Base.Commands.Results.Base.Interfaces;
using System.Data;

namespace Brivitro.Data.Base.Commands.Results.BusinessGlossary
{
    public class DataLinkObjectExtendedForTerms : DataLinkObjectExtended, IInitializable, IGoTo
    {
        int? IGoTo.DocumentationId => TermDocumentationId;
        /// <summary>
        /// A null TermId yields -1.
        /// </summary>
        int IGoTo.ObjectId => TermId ?? -1;
        string IGoTo.ObjectType => LinkedObjectType;
        string IGoTo.ObjectSubtype => null;
        string IGoTo.ObjectSource => null;
        /// <summary>
        /// The term type's suffix word comes first, then the title.
        /// </summary>
        string IGoTo.FullName => $"{TermTypeObject.GetTitleAsSuffixWord(TermType)} {TermTitle}";


        public string TypeForIcon => LinkedObjectType;
        public string SubtypeForIcon => null;
        public string SourceForIcon => null;

        /// <summary>
        /// Only delegates, so loading matches the extended class.
        /// </summary>
        public new void Initialize(DataRow dataRow)
        {
            base.Initialize(dataRow);
        }
    }
}
