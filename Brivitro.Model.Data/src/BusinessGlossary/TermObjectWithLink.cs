/*
 * Adds the id of a term's data link mapping to a term row; mapping_id is read after all term and
 * custom field columns from the same row.
 */
using Brivitro.Model.Data.BusinessGlossary.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.Model.Data.BusinessGlossary
{
    public class TermObjectWithLink: TermObject, IInitializable, ILinkedObject
    {
        public int? MappingId { get; set; }
        public override void Initialize(DbDataReader dataRow)
        {
            base.Initialize(dataRow);
            MappingId = dataRow.Field<int?>("mapping_id");
        }
    }
}
