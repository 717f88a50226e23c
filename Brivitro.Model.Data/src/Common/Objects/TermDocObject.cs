/*
 * Documentation model of a glossary term. It adds the term type's id, code, title and optional
 * icon to the base object document, reading them from the reader row before the base fields.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using System.Data.Common;

namespace Brivitro.Model.Data.Common.Objects
{
    public class TermDocObject : ObjectDocObject, IDescription
    {
        public int GlossaryTermTypeId { get; set; }
        public string GlossaryTermTypeCode { get; set; }
        public string GlossaryTermTypeTitle { get; set; }
        public int? GlossaryTermTypeIconId { get; set; }

        public TermDocObject()
        {

        }

        public TermDocObject(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Adds nothing to the base set-up; the term-type fields are not touched.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Initialize(DbDataReader data)
        {
            // The type id is read as a non-nullable int, so every row is expected to carry a term
            // type. The icon id is nullable and may be missing.
            GlossaryTermTypeId = data.Field<int>("glossary_term_type_id");
            GlossaryTermTypeCode = data.Field<string>("glossary_term_type_code");
            GlossaryTermTypeTitle = data.Field<string>("glossary_term_type_title");
            GlossaryTermTypeIconId = data.Field<int?>("glossary_term_type_icon_id");
            base.Initialize(data);
        }
    }
}
