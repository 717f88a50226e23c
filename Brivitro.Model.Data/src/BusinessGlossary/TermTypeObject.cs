/*
 * Maps a glossary term type row into an object and provides the rule for turning a type title into
 * a word that can follow other text. Initialize reads the type's id, title, icon, audit fields and
 * code by column name. GetTitleAsSuffixWord is static so other classes, such as the relationship
 * name builder, can apply it to a bare title.
 */
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Helpers.Extensions;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Brivitro.Model.Data.BusinessGlossary
{
    public class TermTypeObject : Data.Interfaces.Initialization.DbDataReader.IInitializable
    {
        public int? TermTypeId { get; set; }
        public string Title { get; set; }
        public int? IconId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }
        public string Code { get; set; }
        public string TitleAsSuffixWord { get => GetTitleAsSuffixWord(this.Title); }
        public virtual void Initialize(System.Data.Common.DbDataReader dataRow)
        {
            this.TermTypeId = dataRow.Field<int?>("term_type_id");
            this.Title = dataRow.Field<string>("title");
            this.IconId = dataRow.Field<int?>("icon_id");
            this.CreationDate = dataRow.Field<DateTime>("creation_date");
            this.CreatedBy = dataRow.Field<string>("created_by");
            this.LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
            this.ModifiedBy = dataRow.Field<string>("modified_by");
            this.SourceId = dataRow.Field<int?>("source_id");
            this.Code = dataRow.Field<string>("code");
        }
        public static string GetTitleAsSuffixWord(string title)
        {
            // Titles whose first two characters do not change under upper-casing stay as they are:
            // "ID Card" is returned unchanged. Otherwise only the first character is lowercased:
            // "Business Term" becomes "business Term", and a one-character "X" becomes "x". An
            // empty string comes back empty.
            if (title.Length >= 2
                        && new String(title.Take(2).ToArray()) == new String(title.Take(2).ToArray()).ToUpper())
            {
                return title;
            }
            else
            {
                return new String(title.Take(1).ToArray()).ToLower() + new String(title.Skip(1).ToArray());
            }
        }
    }
}
