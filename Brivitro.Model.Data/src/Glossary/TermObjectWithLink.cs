/*
 * Adds the nullable mapping id to a term loaded from a row: Initialize runs the base term loading
 * first, then reads mapping_id from the same row.
 */
using Brivitro.Model.Data.Glossary.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.Model.Data.Glossary
{
    public class TermObjectWithLink : TermObject, IInitializable, IGlossaryMappingId
    {
        public int? MappingId { get; set; }

        public override void Initialize(DbDataReader dataRow)
        {
            base.Initialize(dataRow);

            MappingId = dataRow.Field<int?>("mapping_id");
        }
    }
}
