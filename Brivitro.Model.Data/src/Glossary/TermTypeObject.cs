/*
 * Describes a glossary term type with its title, icon, audit fields, code, list name and sort
 * order. It derives from the title a form that reads naturally after another word. There is only
 * the implicit parameterless constructor, so callers create the object and then call Initialize
 * with a reader positioned on a row.
 */
using System;
using System.Data.Common;
using System.Linq;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Glossary
{
    public class TermTypeObject : IInitializable
    {
        public int TermTypeId { get; set; }
        public string Title { get; set; }
        public int IconId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }
        public string Code { get; set; }
        public string ListName { get; set; }
        public int Sort { get; set; }

        /// <summary>
        /// Recomputed from Title on each read, so Title must be set first.
        /// </summary>
        public string TitleAsSuffixWord => GetTitleAsSuffixWord(Title);
        public virtual void Initialize(DbDataReader dataRow)
        {
            this.TermTypeId = dataRow.Field<int>("term_type_id");
            this.Title = dataRow.Field<string>("title");
            this.IconId = dataRow.Field<int>("icon_id");
            this.CreationDate = dataRow.Field<DateTime>("creation_date");
            this.CreatedBy = dataRow.Field<string>("created_by");
            this.LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
            this.ModifiedBy = dataRow.Field<string>("modified_by");
            this.SourceId = dataRow.Field<int?>("source_id");
            this.Code = dataRow.Field<string>("code");
            this.ListName = dataRow.Field<string>("list_name");
            this.Sort = dataRow.Field<int>("sort");
        }

        /// <summary>
        /// If the first two characters already equal their upper-case form, as in "SQL table", the
        /// title is returned as is. Otherwise only the first character is lower-cased, so "Business
        /// term" becomes "business term" and "A" becomes "a". An empty title returns empty, and a
        /// null title throws when Length is read.
        /// </summary>
        public static string GetTitleAsSuffixWord(string title)
        {
            if (title.Length >= 2 &&
                new string(title.Take(2).ToArray()) == new string(title.Take(2).ToArray()).ToUpper())
                return title;

            return new string(title.Take(1).ToArray()).ToLower() + new string(title.Skip(1).ToArray());
        }
    }
}
