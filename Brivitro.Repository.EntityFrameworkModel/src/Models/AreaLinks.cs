/*
 * Links an area to any object named by ObjectType and ObjectId; its get-set properties satisfy
 * ILink's getters.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class AreaLinks : ILink, QueryMappings.LinkedAssetsQueryMappings.ILinkImportant
    {
        public bool IsImportant { get; set; }
        public string ObjectType { get; set; }
        /// <summary>
        /// Foreign key behind the Area navigation, by EF Core naming convention.
        /// </summary>
        public int AreaId { get; set; }
        public int ObjectId { get; set; }
        public Areas Area { get; set; }
        public int AreaLinkId { get; set; }
    }
}
