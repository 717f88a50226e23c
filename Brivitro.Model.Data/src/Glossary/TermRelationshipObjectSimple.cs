/*
 * Minimal relationship row holding the relationship title and the related term's database id, term
 * id, title and type icon, read from a reader row. The tooltip region presents the related term as
 * a "TERM" object contained in its database.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Glossary
{
    public class TermRelationshipObjectSimple : IInitializable
    {
        public string RelationshipTitle { get; set; }
        public int RelatedTermDatabaseId { get; set; }
        public int RelatedTermId { get; set; }
        public string RelatedTermTitle { get; set; }
        public int? RelatedTermTypeIconId { get; set; }

        #region Object tooltip
        /// <summary>
        /// Declared nullable but taken from a non-nullable int, so it is never null here.
        /// </summary>
        public int? ContainerId => RelatedTermDatabaseId;
        public int ObjectId => RelatedTermId;
        public string ObjectType => "TERM";
        public string ObjectSubtype => null;
        public string ObjectSource => null;
        #endregion

        /// <summary>
        /// Virtual so that subclasses can call this and then read further columns. The ids are read
        /// as non-nullable ints.
        /// </summary>
        public virtual void Initialize(DbDataReader dataRow)
        {
            RelationshipTitle = dataRow.Field<string>("relationship_title");
            RelatedTermDatabaseId = dataRow.Field<int>("related_term_database_id");
            RelatedTermId = dataRow.Field<int>("related_term_id");
            RelatedTermTitle = dataRow.Field<string>("related_term_title");
            RelatedTermTypeIconId = dataRow.Field<int?>("related_term_type_icon_id");
        }
    }
}
