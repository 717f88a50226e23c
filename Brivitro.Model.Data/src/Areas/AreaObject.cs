/*
 * Full area record that adds the rich, plain and search forms of the description to the base area
 * fields, with Definition always null. Reader rows fill the three description columns first, then
 * pass the reader to the base Initialize for the remaining columns.
 */
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Areas
{
    public class AreaObject : AreaObjectWithoutDescription, IDescription, IDefinition
    {
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public string DescriptionSearch { get; set; }
        public string Definition => null;

        public AreaObject() : base()
        {
        }

        public AreaObject(System.Data.Common.DbDataReader data) : this()
        {
            Initialize(data);
        }


        /// <summary>
        /// Clones a template area into a new place. Domain, parent and title come from the
        /// arguments, while type, ERD display settings, descriptions and custom fields come from
        /// the template. AreaId and WorkflowStatusId stay at zero.
        /// </summary>
        public AreaObject(AreaObject areaObject, int domainId, int? parentAreaId, string title) : base()
        {
            this.DomainId = domainId;
            this.ParentAreaId = parentAreaId;
            this.Title = title;

            this.Type = areaObject.Type;
            this.ErdLinkStyle = areaObject.ErdLinkStyle;
            this.ErdShowTypes = areaObject.ErdShowTypes;
            this.ErdShowNullable = areaObject.ErdShowNullable;
            this.Description = areaObject.Description;
            this.DescriptionPlain = areaObject.DescriptionPlain;
            this.DescriptionSearch = areaObject.DescriptionSearch;
            this.CustomFields = areaObject.CustomFields;
        }

        public override void Initialize(System.Data.Common.DbDataReader data)
        {
            Description = data.Field<string>("description");
            DescriptionPlain = data.Field<string>("description_plain");
            DescriptionSearch = data.Field<string>("description_search");
            base.Initialize(data);
        }
    }
}
