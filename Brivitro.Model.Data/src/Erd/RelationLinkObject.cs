/*
 * Represents a relation drawn between two diagram tables. It holds the foreign-key and primary-key
 * table ids and their end types, the relation's id, name, title, description, source and status,
 * and the link's display options. It is filled from a reader's current row through Initialize,
 * called either by the reader constructor or by a caller after using the parameterless one.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;

namespace Brivitro.Model.Data.Erd
{
    public class RelationLinkObject : IInitializable, IStatus
    {
        public string Description { get; set; }

        public int FkTableId { get; set; }
        public string Name { get; set; }

        public string Title { get; set; }

        public int PkTableId { get; set; }

        public string Source { get; set; }

        public string Status { get; set; }

        public int TableRelationId { get; set; }

        public string FkType { get; set; }

        public string PkType { get; set; }

        public bool? ShowLabel { get; set; }

        public bool? ShowJoinCondition { get; set; }

        public int? LinkId { get; set; }

        public bool? Hidden { get; set; }

        public string LinkStyle { get; set; }

        public RelationLinkObject()
        {
        }

        public RelationLinkObject(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// The link id and the display flags are nullable and take empty columns as having no
        /// value. Both table ids and TableRelationId are read as plain ints.
        /// </summary>
        public virtual void Initialize(DbDataReader data)
        {
            Description = data.Field<string>("description");
            FkTableId = data.Field<int>("fk_table_id");
            Name = data.Field<string>("name");
            Title = data.Field<string>("title");
            PkTableId = data.Field<int>("pk_table_id");
            Source = data.Field<string>("source");
            Status = data.Field<string>("status");
            TableRelationId = data.Field<int>("table_relation_id");
            FkType = data.Field<string>("fk_type");
            PkType = data.Field<string>("pk_type");
            ShowLabel = data.Field<bool?>("show_label");
            ShowJoinCondition = data.Field<bool?>("show_join_condition");
            LinkId = data.Field<int?>("link_id");
            Hidden = data.Field<bool?>("hidden");
            LinkStyle = data.Field<string>("link_style");
        }
    }
}
