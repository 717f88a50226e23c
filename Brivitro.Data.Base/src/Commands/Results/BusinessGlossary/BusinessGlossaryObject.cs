/*
 * Holds one business glossary row read from a DataRow and exposes it through IBasicData, so
 * generic code can read its id and name. Initialize(DataRow) copies each column into a property,
 * keeps the row in DataRow, and then passes the row to the base type's Initialize. The
 * parameterless Initialize only forwards to the base.
 */
using Brivitro.Data.Base.Commands.Results.Base;
using Brivitro.Data.Base.Commands.Results.Base.Interfaces;
using System;
using System.Data;

namespace Brivitro.Data.Base.Commands.Results.BusinessGlossary
{
    public class BusinessGlossaryObject : CustomFieldsData, IInitializable, IBasicData
    {
        public int? DocumentationId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string DescriptionSearch { get; set; }
        public Guid Guid { get; set; }
        public string DescriptionPlain { get; set; }
        /// <summary>
        /// The explicit IBasicData members map onto this class's own properties. Id reads and
        /// writes DocumentationId, while Name and Title both read and write Title, so setting
        /// either one through the interface changes the same value.
        /// </summary>
        int? IBasicData.Id
        {
            get { return DocumentationId; }
            set { DocumentationId = value; }
        }
        string IBasicData.Name
        {
            get { return Title; }
            set { Title = value; }
        }
        string IBasicData.Title
        {
            get { return Title; }
            set { Title = value; }
        }
        string IBasicData.Source
        {
            get { return null; }
            set { throw new NotImplementedException(); }
        }
        public DataRow DataRow { get; private set; }
        string IBasicData.NameFormatted => ((IBasicData)this).Name;

        public void Initialize()
        {
            base.Initialize();
        }

        public void Initialize(DataRow dataRow)
        {
            DataRow = dataRow;
            // Field<int> and Field<DateTime> throw on DBNull, so documentation_id, creation_date
            // and last_modification_date must hold values, while string columns come back as null.
            DocumentationId = dataRow.Field<int>("documentation_id");
            Title = dataRow.Field<string>("title");
            Description = dataRow.Field<string>("description");
            CreationDate = dataRow.Field<DateTime>("creation_date");
            CreatedBy = dataRow.Field<string>("created_by");
            LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
            ModifiedBy = dataRow.Field<string>("modified_by");
            DescriptionSearch = dataRow.Field<string>("description_search");
            Guid = dataRow.Field<Guid>("guid");
            DescriptionPlain = dataRow.Field<string>("description_plain");
            base.Initialize(dataRow);
        }
    }
}
