/*
 * Extends TermObject with the id of its link, read from the nullable mapping_id column after the
 * base fields load, and null when the row has no mapping.
 */
using Brivitro.Data.Base.Commands.Results.BusinessGlossary.Interfaces;
using System.Data;

namespace Brivitro.Data.Base.Commands.Results.BusinessGlossary
{
    public class TermObjectWithLink : TermObject, ILinkedObject
    {
        public int? MappingId { get; set; }

        public override void Initialize(DataRow dataRow)
        {
            base.Initialize(dataRow);
            MappingId = dataRow.Field<int?>("mapping_id");
        }
    }
}
