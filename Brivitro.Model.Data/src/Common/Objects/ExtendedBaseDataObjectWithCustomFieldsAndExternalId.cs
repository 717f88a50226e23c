using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.Model.Data.Common.Objects
{
    public abstract class ExtendedBaseDataObjectWithCustomFieldsAndExternalId : ExtendedBaseDataObjectWithCustomFields
    {
        public ExtendedBaseDataObjectWithCustomFieldsAndExternalId() { }

        public ExtendedBaseDataObjectWithCustomFieldsAndExternalId(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Maps data from data Reader to designated column in the class
        /// </summary>
        /// <param name="data">Database reader object</param>
        public override void Initialize(DbDataReader data)
        {
            // external_id is optional in the result; when the column is absent, ExternalId keeps
            // its previous value instead of becoming null. The column name must match case
            // exactly.
            if (data.HasColumnCaseSensitive("external_id"))
                ExternalId = data.Field<string>("external_id");
            base.Initialize(data);
        }
    }
}
