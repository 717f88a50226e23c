/*
 * Holds one glossary term read from a data row, along with the custom fields its base class keeps,
 * and presents it through IBasicData so generic code can treat it like other named results.
 * Initialize(DataRow) copies each column into a property, keeps the row itself, and then hands the
 * row to the base class, so the term fields are filled before the custom fields are read.
 */
using Brivitro.Data.Base.Commands.Results.Base;
using Brivitro.Data.Base.Commands.Results.Base.Interfaces;
using System;
using System.Data;

namespace Brivitro.Data.Base.Commands.Results.BusinessGlossary
{
    public class TermObject : CustomFieldsData, IInitializable, IBasicData
    {
        #region Properties
        public int? TermId { get; set; }
        public int? DatabaseId { get; set; }
        public string DatabaseTitle { get; set; }
        public string DatabaseType { get; set; }
        public int? TypeId { get; set; }
        public string TypeTitle { get; set; }
        public int? TypeIconId { get; set; }
        public int? ParentId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string DescriptionSearch { get; set; }
        public string DescriptionPlain { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }
        /// <summary>
        /// The row last passed to Initialize(DataRow); null until that call.
        /// </summary>
        public System.Data.DataRow DataRow { get; private set; }

        #endregion
        #region IBasicData
        /// <summary>
        /// Id, Name and Title map onto TermId or Title, so setting Name through IBasicData also
        /// changes Title.
        /// </summary>
        int? IBasicData.Id { get => TermId; set => TermId = value; }
        string IBasicData.Name { get => Title; set => Title = value; }
        string IBasicData.Title { get => Title; set => Title = value; }
        /// <summary>
        /// Terms carry no source text: reading Source gives null and assigning it throws
        /// NotImplementedException.
        /// </summary>
        string IBasicData.Source { get => null; set => throw new NotImplementedException(); }
        /// <summary>
        /// Returns the plain Title through Name, with no markup added.
        /// </summary>
        string IBasicData.NameFormatted { get => ((IBasicData)this).Name; }

        #endregion
        #region IInitializable
        /// <summary>
        /// Hides the base parameterless Initialize and only forwards to it.
        /// </summary>
        public new void Initialize()
        {
            base.Initialize();
        }

        public override void Initialize(System.Data.DataRow dataRow)
        {
            DataRow = dataRow;
            TermId = dataRow.Field<int?>("term_id");
            DatabaseId = dataRow.Field<int?>("database_id");
            DatabaseTitle = dataRow.Field<string>("database_title");
            DatabaseType = dataRow.Field<string>("database_type");
            TypeId = dataRow.Field<int?>("type_id");
            TypeTitle = dataRow.Field<string>("type_title");
            TypeIconId = dataRow.Field<int?>("type_icon_id");
            ParentId = dataRow.Field<int?>("parent_id");
            Title = dataRow.Field<string>("title");
            Description = dataRow.Field<string>("description");
            DescriptionSearch = dataRow.Field<string>("description_search");
            DescriptionPlain = dataRow.Field<string>("description_plain");
            // Field<DateTime> throws if creation_date or last_modification_date holds DBNull,
            // while the nullable int columns simply become null.
            CreationDate = dataRow.Field<DateTime>("creation_date");
            CreatedBy = dataRow.Field<string>("created_by");
            LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
            ModifiedBy = dataRow.Field<string>("modified_by");
            SourceId = dataRow.Field<int?>("source_id");

            // The base class initializes last, after every term column has been copied.
            base.Initialize(dataRow);
        }
        #endregion
    }
}
