/*
 * Holds a glossary term type read from a data row and turns its title into a word to place before
 * a term name.
 */
using Brivitro.Data.Base.Commands.Results.Base.Interfaces;
using System;
using System.Data;
using System.Linq;

namespace Brivitro.Data.Base.Commands.Results.BusinessGlossary
{
    public class TermTypeObject : IInitializable
    {
        #region Properties
        public int? TermTypeId { get; set; }
        public string Title { get; set; }
        public int? IconId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }
        public string TitleAsSuffixWord { get => GetTitleAsSuffixWord(Title); }

        #endregion

        #region IInitializable
        public void Initialize(System.Data.DataRow dataRow)
        {
            TermTypeId = dataRow.Field<int?>("term_type_id");
            Title = dataRow.Field<string>("title");
            IconId = dataRow.Field<int?>("icon_id");
            CreationDate = dataRow.Field<DateTime>("creation_date");
            CreatedBy = dataRow.Field<string>("created_by");
            LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
            ModifiedBy = dataRow.Field<string>("modified_by");
            SourceId = dataRow.Field<int?>("source_id");
        }
        #endregion
        #region Methods
        /// <summary>
        /// Keeps the title as it is when its first two characters equal their uppercase, so KPI
        /// stays KPI. Otherwise it lowercases the first character: Business term becomes business
        /// term, and a one-letter A becomes a. An empty title returns empty, and a null title
        /// throws NullReferenceException.
        /// </summary>
        public static string GetTitleAsSuffixWord(string title)
        {
            bool startsWithUpperPair = title.Length >= 2 && new string(title.Take(2).ToArray()) == new string(title.Take(2).ToArray()).ToUpper();
            return startsWithUpperPair ? title : new string(title.Take(1).ToArray()).ToLower() + new string(title.Skip(1).ToArray());
        }
        #endregion
    }
}
