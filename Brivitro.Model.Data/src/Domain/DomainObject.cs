/*
 * Adds rich, plain and search forms of a domain's description to the base domain object, and
 * always reports a null Definition.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Shared.Enums;
using System.Data.Common;

namespace Brivitro.Model.Data.Domain
{
    public class DomainObject : DomainObjectWithoutDescription, IDescription, IDefinition
    {
        public string Description { get; set; }

        public string DescriptionPlain { get; set; }

        public string DescriptionSearch { get; set; }

        public string Definition => null;

        public DomainObject()
        {

        }

        /// <summary>
        /// This implicitly calls the parameterless base constructor, so the lazy node exists before
        /// the overridden Initialize reads the three description columns and then the base columns.
        /// </summary>
        public DomainObject(DbDataReader data)
        {
            Initialize(data);
        }

        public override void Initialize(DbDataReader data)
        {
            Description = data.Field<string>("description");
            DescriptionPlain = data.Field<string>("description_plain");
            DescriptionSearch = data.Field<string>("description_search");

            base.Initialize(data);
        }
    }
}
