/*
 * Implements ILink with an object type, an object id and a nullable importance flag, so a link can
 * have no importance set.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query
{
    public class ContainerLink : ILink
    {
        public string ObjectType { get; set; }
        public int ObjectId { get; set; }
        public bool? IsImportant { get; set; }
    }
}
