/*
 * Extends the linked source record with its description in stored and plain form, read from
 * description and description_plain before the base fields. Both constructors reach this override,
 * so reading a row through this class fills every field.
 */
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Shared.Enums;
using System.Data.Common;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.LinkedSources
{
    public class LinkedSourceObject : LinkedSourceObjectWithoutDescription, IDescription, IDefinition
    {
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }

        public string Definition => null; // there is no definition in linked sources

        public LinkedSourceObject() { }

        public LinkedSourceObject(DbDataReader data)
        {
            Initialize(data);
        }

        public override void Initialize(DbDataReader data)
        {
            Description = data.Field<string>("description");
            DescriptionPlain = data.Field<string>("description_plain");
            base.Initialize(data);
        }
    }
}
