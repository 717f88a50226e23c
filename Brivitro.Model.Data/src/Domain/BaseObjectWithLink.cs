/*
 * Extends BaseObjectData with a nullable link id, which the domain-area classes fill from a row
 * and test against null.
 */
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Domain
{
    public class BaseObjectWithLink : BaseObjectData
    {
        public int? ObjectLinkId { get; set; }

        public BaseObjectWithLink() : base()
        {

        }
    }
}
