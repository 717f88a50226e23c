using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal
{
    public class ObjectIdWithType : ILink
    {
        public string ObjectType { get; set; }
        public int ObjectId { get; set; }
    }
}
