/*
 * Reads one side of a relation with three extra prefixed columns: subtype, status and source.
 */
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class ExtendedRelationTableObject : RelationTableObject
    {
        public string Subtype { get; set; }
        public string Status { get; set; }
        public string Source { get; set; }

        /// <summary>
        /// With prefix "fk" this reads fk_subtype, fk_status and fk_source, then the base reads the
        /// shared prefixed table and database columns.
        /// </summary>
        public override void Initialize(string prefix, DbDataReader data)
        {
            Subtype = data.Field<string>($"{prefix}_subtype");
            Status = data.Field<string>($"{prefix}_status");
            Source = data.Field<string>($"{prefix}_source");
            base.Initialize(prefix, data);
        }
    }
}
