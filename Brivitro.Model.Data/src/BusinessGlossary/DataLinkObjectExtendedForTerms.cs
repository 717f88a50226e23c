/*
 * Maps a term-side data link onto go-to navigation and icon display, taking the container from the
 * term's documentation and the type from the linked object type.
 */
using Brivitro.Model.Data.Interfaces;
using System.Data.Common;

namespace Brivitro.Model.Data.BusinessGlossary
{
    public class DataLinkObjectExtendedForTerms : DataLinkObjectExtended, IGoTo
    {
        int? IGoTo.ContainerId => TermDocumentationId;
        /// <summary>
        /// A link without a term id reports -1 as its object id.
        /// </summary>
        int IObjectIdAndType.ObjectId => TermId ?? -1;
        string IObjectIdAndType.ObjectType => LinkedObjectType;
        string IGoTo.ObjectSubtype => null;
        string IGoTo.ObjectSource => null;
        string IGoTo.FullName => TermTypeObject.GetTitleAsSuffixWord(TermType) + " " + TermTitle;
        public string TypeForIcon => LinkedObjectType;
        public string SubtypeForIcon => null;
        public string SourceForIcon => null;

        public override void Initialize(DbDataReader dataRow)
        {
            base.Initialize(dataRow);
        }
    }
}
