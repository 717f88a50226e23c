/*
 * Extends the base asset model with a creation date that can be set only at initialization.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using System;

namespace Brivitro.Persistence.Features.PortalActivity.Models
{
    public class PortalActivityAsset : BaseAssetModel
    {
        public DateTime CreationDate { get; init; }
    }
}
