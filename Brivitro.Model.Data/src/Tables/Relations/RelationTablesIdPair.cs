/*
 * Reads just the relation id and the ids of its primary and foreign key tables from a reader row.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationTablesIdPair : IInitializable
    {
        /// <summary>
        /// The setters are private, so only Initialize fills these.
        /// </summary>
        public int RelationId { get; private set; }
        public int PkTableId { get; private set; }
        public int FkTableId { get; private set; }

        public virtual void Initialize(DbDataReader data)
        {
            RelationId = data.Field<int>("table_relation_id");
            PkTableId = data.Field<int>("pk_table_id");
            FkTableId = data.Field<int>("fk_table_id");
        }
    }
}
