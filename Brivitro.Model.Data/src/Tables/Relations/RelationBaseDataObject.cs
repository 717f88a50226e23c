/*
 * Maps one relation reader row onto the shared relation fields: name, title, description, source,
 * the two key-side types and the foreign key flag. It then hands the row on to the custom fields
 * base, and subclasses call it after filling their own fields.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;

namespace Brivitro.Model.Data.Tables.Relations
{
    public abstract class RelationBaseDataObject : CustomFieldsData, IInitializable, IDescription, ITitle
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Source { get; set; }
        public string FkType { get; set; }
        public string PkType { get; set; }
        public int IsFk { get; set; }

        /// <summary>
        /// Column names here carry no prefix, unlike the per-side table columns, and isFk is read
        /// as an int rather than a bool.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            Name = data.Field<string>("name");
            Title = data.Field<string>("title");
            Description = data.Field<string>("description");
            Source = data.Field<string>("source");
            FkType = data.Field<string>("fk_type");
            PkType = data.Field<string>("pk_type");
            IsFk = data.Field<int>("isFk");

            base.Initialize(data);
        }
    }
}
