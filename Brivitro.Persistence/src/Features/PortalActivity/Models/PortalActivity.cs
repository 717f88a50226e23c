/*
 * Pairs an asset with a creation date; both properties are init-only and can be set only during
 * initialization.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Brivitro.Persistence.Features.PortalActivity.Models
{
    internal sealed class PortalActivity
    {
        public BaseAssetModel Asset { get; init; }
        public DateTime CreationDate { get; init; }
    }
}
