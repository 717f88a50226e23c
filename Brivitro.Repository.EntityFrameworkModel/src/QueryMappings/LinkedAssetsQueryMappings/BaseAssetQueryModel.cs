/*
 * Query row for an asset with its name, title, description, schema, icon, status, source, sort and
 * list fields. It holds references to its container and its parent, so a single row can carry both
 * as nested rows.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings
{
    public class BaseAssetQueryModel : IObjectType
    {
        public int? OrdinalPosition { get; set; }
        public string ListName { get; set; }
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        /// <summary>
        /// Container is a BaseAssetContainerQueryModel, which derives from this class, so a
        /// container row has every field of an asset row.
        /// </summary>
        public BaseAssetContainerQueryModel Container { get; set; }
        /// <summary>
        /// ParentObjectId is nullable, so an asset may have no parent, while ContainerId is always
        /// set.
        /// </summary>
        public int? ParentObjectId { get; set; }
        public BaseAssetQueryModel Parent { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Title { get; set; }
        public string Schema { get; set; }
        public bool IsReporting { get; set; }
        public int Sort { get; set; }
        public int? IconId { get; set; }
        public string ObjectSubtype { get; set; }
        public string Source { get; set; }
        public string Status { get; set; }
        public int ContainerId { get; set; }
    }
}
