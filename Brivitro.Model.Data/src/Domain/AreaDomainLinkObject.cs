using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.Model.Data.Domain
{
    /// <summary>
    /// Data of the link between aread and domainarea.
    /// </summary>
    public class AreaDomainLinkObject : IInitializable
    {
        /// <summary>
        /// Id of the owner of the link. I.e. area id
        /// </summary>
        public int OwnerId { get; private set; }

        /// <summary>
        /// Type of the owner of the link. I.e. area type
        /// </summary>
        public string OwnerType { get; private set; }

        /// <summary>
        /// Null when OwnerType does not map to a known object type.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType? OwnerTypeEnum => SharedObjectTypeEnum.StringToType(this.OwnerType);

        /// <summary>
        /// Id of the link, null if there is no link
        /// </summary>
        public int? LinkId { get; set; }

        /// <summary>
        /// Id of the linked object. I.e. object id
        /// </summary>
        public int LinkedObjectId { get; private set; }

        /// <summary>
        /// Type of the linked object. I.e. object type
        /// </summary>
        public string LinkedObjectType { get; private set; }
        public SharedObjectTypeEnum.ObjectType? LinkedObjectTypeEnum => SharedObjectTypeEnum.StringToType(this.LinkedObjectType);

        public AreaDomainLinkObject()
        {

        }

        public AreaDomainLinkObject(System.Data.Common.DbDataReader data)
        {
            this.Initialize(data);
        }

        public void Initialize(System.Data.Common.DbDataReader data)
        {
            this.OwnerId = data.Field<int>("owner_id");
            this.OwnerType = data.Field<string>("owner_type");
            // Read as a nullable int, so a row without a link yields a null LinkId.
            this.LinkId = data.Field<int?>("link_id");
            this.LinkedObjectId = data.Field<int>("object_id");
            this.LinkedObjectType = data.Field<string>("object_type");
        }
    }
}
